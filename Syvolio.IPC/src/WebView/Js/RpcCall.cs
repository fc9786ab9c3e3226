/*
 * Describes a script call that crosses the process boundary: its kind, caller, target name,
 * arguments, return value and exception text. It is written and read as typed values in one fixed
 * order. GetFunctionCode turns a by-name call into script source that returns the call's result.
 */
using System;
using System.Linq;
using Syvolio.IPC.WebView.Jce;
using Wup.Jce;

namespace Syvolio.IPC.WebView.Js
{
    public class RpcCall : JceStruct
    {
        public enum CallType
        {
            ByName,
            ByIndex,

            // The web-view helper's names: a script expression built from Name and Args, or a call
            // of the script function whose handle is in Name.
            ExecuteJsExpr = ByName,
            CallId = ByIndex
        }

        public CallType Type { get; set; }

        public string Caller { get; set; }

        public string Name { get; set; }

        public object[] Args { get; set; }

        public object RetValue { get; set; }

        public string Exception { get; set; }


        public override void WriteTo(JceOutputStream outputStream)
        {
            var writer = new JceTypedWriter(outputStream);
            writer.Next((int) Type);
            writer.Next(Caller);
            writer.Next(Name);
            writer.WriteAll(Args);
            writer.Next(RetValue);
            writer.Next(Exception);
        }

        public override void ReadFrom(JceInputStream inputStream)
        {
            var reader = new JceTypedReader(inputStream);
            Type = (CallType) reader.Next();
            Caller = (string) reader.Next();
            Name = (string) reader.Next();
            var args = reader.Next();
            // A value that is not an array becomes a one-element array, so Args is never null
            // after reading. A Null entry becomes an array holding a single null.
            if (args is object[]) Args = (object[]) args;
            else Args = new[] {args};

            RetValue = reader.Next();
            Exception = (string) reader.Next();
        }

        public string GetFunctionCode()
        {
            // Example: Name add with Args {1, "a'b", true} yields return add(1,'a\'b',true). Each
            // argument is followed by a comma, and the trailing one is trimmed.
            var args = Args.Aggregate("", (current, arg) => current + GetParamString(arg) + ",");
            args = args.TrimEnd(",".ToCharArray());
            return "return " + Name + "(" + args + ")";
        }

        private static string GetParamString(object arg)
        {
            switch (arg)
            {
                case null:
                    return "null";
                case bool boolValue: // boolean trans to lower
                    return $"{boolValue}".ToLower();
                case string stringValue:
                    return "'" + EscapeString(stringValue) + "'";
                default:
                    // Script numbers always take a point, whatever the current culture.
                    return FormattableString.Invariant($"{arg}");
            }
        }

        private static string EscapeString(string rawString)
        {
            // Backslashes are doubled first; doing it after the quote step would double the
            // backslashes that step adds.
            return rawString.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        public override string ToString()
        {
            return $"{Name ?? "undefined"}({GetArgs()}) => {RetValue ?? "null"}";
        }

        private string GetArgs()
        {
            try
            {
                // Any exception while listing the arguments is returned as text, so ToString
                // itself does not throw.
                var args = Args.Aggregate("", (current, arg) => current + $"{arg},");
                return args.TrimEnd(',');
            }
            catch (Exception e)
            {
                return $"exception=>{e}";
            }
        }
    }
}
