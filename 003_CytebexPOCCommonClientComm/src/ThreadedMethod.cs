/*
 * Runs a delegate on the calling thread and stores its return value in Result, which holds
 * default(T) until then.
 */
using System;

namespace Cytebex.POC.Common.ClientComm
{
    public class ThreadedMethod<T>
    {
        private T _result;

        public T Result
        {
            get { return _result; }
            private set { _result = value; }
        }

        public ThreadedMethod()
        { }

        public void ExecuteMethod(Func<T> func)
        {
            Result = func();
        }
    }
}
