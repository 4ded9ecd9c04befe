/*
 * Turns any value into a string with a fixed set of punctuation characters swapped for hyphens.
 */
using System;
using System.Net.Mail;
using System.Data.SqlClient;

namespace POS.Class
{
    public class REPLACEPATTERN
    {
        static char[] replacecharacter = { '\\', '+', '*', '/', '?', '|', '"' };
        public static string GetReplaceValue(object obj)
        {
            try
            {
                foreach (var ch in replacecharacter)
                {
                    // Each pass rewrites obj as a string, so "a/b?c" ends as "a-b-c". A null obj
                    // throws here, and the catch returns the exception text instead of a cleaned
                    // value.
                    obj = obj.ToString().Replace(ch, '-');

                }
                return obj.ToString();
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }
    }
}
