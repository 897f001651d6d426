/*
 * Static helpers that join string or character sequences into one string and resolve the program's
 * working directory. Each join method builds its result inside a try block with an empty catch, so
 * a null collection yields an empty string instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Security;
namespace LANBENO.Common
{
    public static class Helper{
        /// <summary>
        /// Appends a newline after every item, including the last, so {"a","b"} gives "a", newline,
        /// "b", newline.
        /// </summary>
        public static string ArrayToString(string[] StringArray) {
            string result = string.Empty;
            try {
                foreach (var item in StringArray) {
                    result = result + item + Environment.NewLine;
                }
            } catch { ; }
            return result;
        }
        /// <summary>
        /// The separator also follows the last item: {"a","b"} with "," gives "a,b,".
        /// </summary>
        public static string ArrayToString(string[] StringArray, string Separator)
        {
            string result = string.Empty;
            try
            {
                foreach (var item in StringArray )
                {
                    result = result + item + Separator;
                }
            }
            catch { ; }
            return result;
        }
        /// <summary>
        /// Drops NUL characters wherever they occur, so a zero-padded buffer such as
        /// {'a','b','\0','\0'} gives "ab".
        /// </summary>
        public static string ArrayToString(char[] StringArray)
        {
            string result = string.Empty;
            try
            {
                var sb = new StringBuilder();
                foreach (var c in StringArray) if (c != '\x0') sb.Append(c);
                result = sb.ToString();
            }
            catch { ; }
            return result;
        }
        public static string ListToString(List<string> StringList)
        {
            string result = string.Empty;
            try
            {
                foreach (var item in StringList)
                {
                    result = result + item + Environment.NewLine;
                }
            }
            catch { ; }
            return result;
        }
        public static string ListToString(List<string> StringList, string itemSeparator)
        {
            string result = string.Empty;
            try
            {
                foreach (var item in StringList)
                {
                    result = result + item + itemSeparator;
                }
            }
            catch { ; }
            return result;
        }
        /// <summary>
        /// Uses the WorkingDirectory setting when it is non-empty; otherwise falls back to the
        /// folder holding the executing assembly.
        /// </summary>
        public static string GetWorkingDirectory() {
            string wrkdir = Common.Properties.Settings.Default.WorkingDirectory;
            if (string.IsNullOrEmpty(wrkdir))
            {
                wrkdir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            }
            return wrkdir;
        }   
    }
    
}
