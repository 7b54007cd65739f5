/*
 * Holds a single static dictionary from string keys to exceptions, which any caller can read or
 * swap out.
 */
using System;
using System.Collections.Generic;

namespace LS.UserManager
{
    public static class ErrorDictionary
    {
        static Dictionary<string, Exception> errorDic = new Dictionary<string, Exception>();

        public static Dictionary<string, Exception> ErrorDic
        {
            set { errorDic = value; }
            get { return errorDic; }

        }
    }
}
