/*
 * Holds one dive's logged values and hands them to callers, converting depth, temperature, profile
 * and gas use to imperial units on request. Pressures are scaled down by 1000 once in the
 * constructor, so every later getter and the SAC calculation work on the scaled values. Depths are
 * kept in metres and temperature in Celsius. The imperial flag on a getter converts the value only
 * at read time and leaves the stored data unchanged.
 */
using System;

namespace SDMReader
{
    class Dive
    {
        private DateTime startTime;
        private DateTime endTime;
        private string location;
        private string site;
        private string buddy;
        private string comment;
        private double bTemp;
        private double maxDepth;
        private double avgDepth;
        private double startPressure;
        private double endPressure;
        private double workPressure;
        private double oxygen;
        private double helium;
        private double cylinderSize;
        private int cylinderUnits;
        /// <summary>
        /// Expected to hold two columns per row, since getProfilePoints takes its row count from
        /// Length / 2 and converts only the second column.
        /// </summary>
        private double [,] profilePoints;
        private double [,] deco;

        public Dive(DateTime startTime, DateTime endTime, string location, string site, string buddy, string comment, double bTemp,
            double maxDepth, double avgDepth, double startPressure, double endPressure, double workPressure, double oxygen, double helium, double cylinderSize,
            int cylinderUnits, double [,] profilePoints,  double[,] deco)
        {
            this.startTime = startTime;
            this.endTime = endTime;
            this.location = location;
            this.site = site;
            this.buddy = buddy;
            this.comment = comment;
            this.bTemp = bTemp;
            this.maxDepth = maxDepth;
            this.avgDepth = avgDepth;
            // Each pressure is stored as a thousandth of the value passed in, so 200000 becomes
            // 200, and the getters return this scaled value without converting it.
            this.startPressure = startPressure/1000;
            this.endPressure = endPressure/1000;
            this.workPressure = workPressure/1000;
            this.oxygen = oxygen;
            this.helium = helium;
            this.cylinderSize = cylinderSize;
            this.cylinderUnits = cylinderUnits;
            // The arrays are kept by reference, so later changes made by the caller show through
            // here.
            this.profilePoints = profilePoints;
            this.deco = deco;
        }

        public DateTime getStartTime()
        {
            return startTime;
        }

        public DateTime getEndTime()
        {
            return endTime;
        }

        public string getLocation()
        {
            return location;
        }

        public string getSite()
        {
            return site;
        }

        public string getBuddy()
        {
            return buddy;
        }

        public string getComment()
        {
            return comment;
        }

        public double[,] getDecoPoints()
        {
            return deco;
        }

        public double getBTemp(bool imperial)
        {
            if (imperial)
            {
                return Converter.celsiusToFahrenheit(bTemp);
            }
            return bTemp;
        }

        public double getMaxDepth(bool imperial)
        {
            if (imperial)
            {
                return Converter.metersToFeet(maxDepth);
            }
            return maxDepth;
        }

        public double getAvgDepth(bool imperial)
        {
            if (imperial)
            {
                return Converter.metersToFeet(avgDepth);
            }
            return avgDepth;
        }

        public double getStartPressure()
        {
            return startPressure;
        }

        public double getEndPressure()
        {
            return endPressure;
        }

        public double getWorkPressure()
        {
            return workPressure;
        }

        public double getOxygen()
        {
            return oxygen;
        }

        public double getHelium()
        {
            return helium;
        }

        public double getCylinderSize()
        {
            return cylinderSize;
        }

        public double[,] getProfilePoints(bool imperial)
        {
            if (imperial)
            {
                //metersToFeet
                double[,] temp = new double[profilePoints.Length / 2,2];
                for (int i = 0; i < profilePoints.Length / 2; i++)
                {
                    // The first column is copied as it is and only the second goes through
                    // metersToFeet, so the stored array is left untouched.
                    temp[i, 0] = profilePoints[i, 0];
                    temp[i, 1] = Converter.metersToFeet(profilePoints[i, 1]);
                }
                return temp;
            }
            // Metric callers get the stored array itself, not a copy.
            return profilePoints;
        }

        public bool isLiters()
        {
            // Zero means litres; any other value makes getSAC treat cylinderSize as cubic feet.
            return cylinderUnits == 0;
        }

        public TimeSpan getDiveLength()
        {
            return endTime - startTime;
        }

        public double getSAC(bool imperial)
        {
            // A pressure drop of zero or less skips the calculation and returns 0.
            if (startPressure - endPressure > 0)
            {
                double sac;
                if (isLiters())
                {
                    // Litres used per minute are divided by the ambient pressure at average depth,
                    // taken as 1 plus depth in metres over 10. For example, going from 200 to 50
                    // in a 12 L cylinder over 40 min at 10 m gives 150 × 12 = 1800, then 1800 / 40
                    // = 45, then 45 / 2 = 22.5.
                    sac = (startPressure - endPressure) * cylinderSize / getDiveLength().TotalMinutes / ((avgDepth / 10) + 1);
                }
                else
                {
                    //internal calcuation for SAC is based on liters so cu.ft must be converted
                    sac = (startPressure - endPressure) * cuftToLiters(cylinderSize) / workPressure/ getDiveLength().TotalMinutes / ((avgDepth / 10) + 1);
                }
                // An imperial result turns the litre-based rate into cubic feet per minute, while
                // a metric result from a cubic-foot cylinder stays in litres.
                if (imperial)
                {
                    return litersToCuFt(sac);
                }
                return sac;
            }
            return 0;
        }

        //converts liters to cu.ft after calcuations have been made (based on a metric system)
        private double litersToCuFt(double liters)
        {
            // One cubic foot is 28.3168466 litres, so 56.63 litres returns about 2.
            return liters / 28.3168466;
        }

        //converts cu.ft to liters before calcuations have been made (based on a metric system)
        private double cuftToLiters(double cuft)
        {
            return cuft * 28.3168466;
        }
    }
}
