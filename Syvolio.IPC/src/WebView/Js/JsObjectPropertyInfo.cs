/*
 * Pairs a script property's kind with its value. It offers factories for function, property and
 * field entries, plus one shared undefined entry.
 */
namespace Syvolio.IPC.WebView.Js
{
    public class JsObjectPropertyInfo
    {
        /// <summary>
        /// One instance shared by every user of UndefinedProperty; its value is null.
        /// </summary>
        public static JsObjectPropertyInfo UndefinedProperty = new JsObjectPropertyInfo
        {
            PropertyType = JsObjectPropertyType.Undefined,
            PropertyValue = null
        };


        public JsObjectPropertyType PropertyType { get; set; }

        public object PropertyValue { get; set; }

        public static JsObjectPropertyInfo OfFunction(string functionName)
        {
            // For a function entry, the value is the function's name as a string.
            return new JsObjectPropertyInfo
            {
                PropertyType = JsObjectPropertyType.Function,
                PropertyValue = functionName
            };
        }

        public static JsObjectPropertyInfo OfProperty(object propertyValue)
        {
            return new JsObjectPropertyInfo
            {
                PropertyType = JsObjectPropertyType.Property,
                PropertyValue = propertyValue
            };
        }

        public static JsObjectPropertyInfo OfField(object propertyValue)
        {
            return new JsObjectPropertyInfo
            {
                PropertyType = JsObjectPropertyType.Field,
                PropertyValue = propertyValue
            };
        }
    }
}
