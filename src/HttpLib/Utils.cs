/*
 * Holds one file part for a form upload (field name, file name, content type, stream) and turns
 * any object's public properties into a URL query string. SerializeQueryString reads the
 * properties by reflection, escapes each value and joins the pairs with "&".
 */
using System;
using System.IO;
using System.Reflection;
using HttpLib;

namespace HttpLib
{
    public sealed class NamedFileStream
    {
        public string Name;

        public string Filename;

        public string ContentType;

        public Stream Stream;

        public NamedFileStream() {}

        public NamedFileStream(string name, string filename, string contentType, Stream stream)
        {
            this.Name = name;
            this.Filename = filename;
            this.ContentType = contentType;
            this.Stream = stream;
        }
    }

    public static class Utils
    {
        public static string SerializeQueryString(object Parameters)
        {
            string requestParameters = string.Empty;
            int currentIndex = 0;
            try
            {
                PropertyInfo[] lstProperties = Parameters.GetType().GetProperties();

                foreach (PropertyInfo pi in lstProperties)
                {
                    // Values go through ToString and then Uri.EscapeDataString, but names are not
                    // escaped, so an object with A = 1 and B = "x y" gives "A=1&B=x%20y".
                    requestParameters += pi.Name + "=" + Uri.EscapeDataString(pi.GetValue(Parameters, null).ToString());

                    if (++currentIndex < lstProperties.Length) requestParameters += "&";
                }
            }
            catch (NullReferenceException ex)
            {
                // A null Parameters object and a null property value both end up here as
                // ArgumentNullException.
                throw new ArgumentNullException("Paramters cannot be a null object", ex);
            }
            return requestParameters;
        }
    }
}
