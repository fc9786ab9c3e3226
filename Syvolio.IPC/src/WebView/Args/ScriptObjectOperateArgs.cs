/*
 * Requests creation or deletion of a named script object, and carries whether the operation
 * succeeded, as Jce tags 0 to 2. The two factories set only the operation and the name, so
 * OperateSuccess stays false.
 */
using Wup.Jce;

namespace Syvolio.IPC.WebView.Args
{
    public class ScriptObjectOperateArgs : JceStruct
    {
        public bool IsCreateObject { get; set; }

        public string ObjectName { get; set; }

        public bool OperateSuccess { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(IsCreateObject, 0);
            _os.Write(ObjectName, 1, false);
            _os.Write(OperateSuccess, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            IsCreateObject = _is.Read(IsCreateObject, 0, true);
            ObjectName = _is.Read(ObjectName, 1, true);
            OperateSuccess = _is.Read(OperateSuccess, 2, true);
        }

        public static ScriptObjectOperateArgs CreateObject(string objectName)
        {
            return new ScriptObjectOperateArgs {IsCreateObject = true, ObjectName = objectName};
        }

        /// <summary>
        /// Only IsCreateObject being false tells a delete apart from a create.
        /// </summary>
        public static ScriptObjectOperateArgs DeleteObject(string objectName)
        {
            return new ScriptObjectOperateArgs {IsCreateObject = false, ObjectName = objectName};
        }
    }
}
