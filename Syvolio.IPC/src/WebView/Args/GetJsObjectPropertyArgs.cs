/*
 * Describes a property lookup on a named script object and carries its answer. Unlike the
 * fixed-tag args, it writes typed values through JceTypedWriter and reads them back with
 * JceTypedReader in one fixed order: object name, property name, property type as an int, then the
 * value. Changing that order on one side only breaks the other.
 */
using Syvolio.IPC.WebView.Jce;
using Syvolio.IPC.WebView.Js;
using Wup.Jce;

namespace Syvolio.IPC.WebView.Args
{
    public class GetJsObjectPropertyArgs : EventMessageArgs
    {
        public string ObjectName { get; set; }

        public string PropertyName { get; set; }

        public JsObjectPropertyInfo PropertyInfo { get; set; } = new JsObjectPropertyInfo();

        public override void WriteTo(JceOutputStream outputStream)
        {
            var writer = new JceTypedWriter(outputStream);
            writer.Next(ObjectName);
            writer.Next(PropertyName);
            writer.Next((int) PropertyInfo.PropertyType);
            writer.Next(PropertyInfo.PropertyValue);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            var reader = new JceTypedReader(inputStream);
            ObjectName = (string) reader.Next();
            PropertyName = (string) reader.Next();
            PropertyInfo.PropertyType = (JsObjectPropertyType) reader.Next();
            PropertyInfo.PropertyValue = reader.Next();
        }
    }
}
