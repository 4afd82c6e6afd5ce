/*
 * Exception that carries an integer code and an inner exception, both read back through getters,
 * and passes neither to the base class.
 */
using System;

namespace SDMReader
{
    class MyException : Exception
    {
        private int code;
        private Exception source;

        public MyException(int code, Exception source)
        {
            this.code = code;
            this.source = source;
        }

        public int getCode()
        {
            return code;
        }

        public Exception getSource()
        {
            return source;
        }
    }
}
