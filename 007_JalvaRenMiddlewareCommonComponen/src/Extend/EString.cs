/*
 * Adds two string extension methods that ignore the receiving string and return their second
 * argument.
 */
using System;

namespace JalvaRen.Middleware.Common.Component.Extend {
    public static class EString {



        public static string String(this string t,string s) {
            return s;
        }

        public static string Test(this string t, string s) {
            return s;
        }
    }
}
