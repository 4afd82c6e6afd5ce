/*
 * Display unit conversions: Celsius to Fahrenheit as ×9/5+32, and meters to feet by dividing by
 * 0.3048.
 */
namespace SDMReader
{
    static class Converter
    {
        public static double celsiusToFahrenheit(double celsius)
        {
            return celsius * 9 / 5 + 32;
        }

        public static double metersToFeet(double meters)
        {
            // One foot is 0.3048 meters.
            return meters / 0.3048;
        }
    }
}
