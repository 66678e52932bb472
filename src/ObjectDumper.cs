/*
 * Serializes any object to JSON text with every double quote stripped, and returns an error
 * message string instead of throwing when serialization fails.
 */
using System;
using System.Web.Script.Serialization;

public class ObjectDumper
{
    public static string Write(object element)
    {
        string strJSON = string.Empty;
        try
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            strJSON = serializer.Serialize(element).Replace("\"", string.Empty);
        }
        catch (Exception ee)
        {
            strJSON = string.Format("ObjectDumper Error: {0}", ee.Message);
        }
        return strJSON;
    }
}
