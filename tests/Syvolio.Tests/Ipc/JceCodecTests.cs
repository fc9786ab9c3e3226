/*
 * Checks the Jce codec of the IPC.WebView namespaces. It uses small hand-written JceStruct types
 * whose WriteTo and ReadFrom choose the tags each test needs. JceSerializer round-trips a struct
 * holding every field kind, skips tags a reader does not ask for, and gives null when a required
 * tag is missing. The typed writer and reader carry mixed values, and RpcCall's generated code is
 * checked under a culture that writes a comma for the decimal point.
 */
using System.Collections.Generic;
using System.Globalization;
using Syvolio.IPC.WebView.Jce;
using Syvolio.IPC.WebView.Js;
using Wup.Jce;
using Xunit;

namespace Syvolio.Tests.Ipc
{
    public class JceCodecTests
    {
        /// <summary>
        /// A one-field struct used as the nested struct and as the map's list element in AllKinds.
        /// </summary>
        class Inner : JceStruct
        {
            public string sName = "";
            public override void WriteTo(JceOutputStream _os) { _os.Write(sName, 0); }
            public override void ReadFrom(JceInputStream _is) { sName = _is.Read(sName, 0, true); }
        }

        class AllKinds : JceStruct
        {
            /// <summary>
            /// farTag sits at tag 40, well past the others, so the reader has to cross a gap in
            /// tags to reach it.
            /// </summary>
            public bool b; public int i; public uint u; public long l; public float f; public double d;
            public string s = ""; public byte[] bytes; public List<byte> vBytes; public List<string> vText;
            public Dictionary<string, List<Inner>> map; public Inner inner; public long farTag;

            public override void WriteTo(JceOutputStream _os)
            {
                _os.Write(b, 0); _os.Write(i, 1); _os.Write(u, 2); _os.Write(l, 3); _os.Write(f, 4); _os.Write(d, 5);
                // The cast sends vText through the object overload of Write rather than a list
                // overload.
                _os.Write(s, 6, false); _os.Write(bytes, 7); _os.Write(vBytes, 8); _os.Write((object)vText, 9);
                _os.Write(map, 10); _os.Write(inner, 11); _os.Write(farTag, 40);
            }

            public override void ReadFrom(JceInputStream _is)
            {
                // Every field is read as required, so any tag lost in the round trip fails the
                // decode.
                b = _is.Read(b, 0, true); i = _is.Read(i, 1, true); u = _is.Read(u, 2, true); l = _is.Read(l, 3, true);
                f = _is.Read(f, 4, true); d = _is.Read(d, 5, true); s = _is.Read(s, 6, true); bytes = _is.Read(bytes, 7, true);
                vBytes = _is.Read(vBytes, 8, true); vText = _is.Read(vText, 9, true); map = _is.Read(map, 10, true);
                inner = _is.Read(inner, 11, true); farTag = _is.Read(farTag, 40, true);
            }
        }

        /// <summary>
        /// Writes nothing and reads tags 1 and 20 as optional. The field initializers are what an
        /// absent tag leaves in place.
        /// </summary>
        class OnlyTag1 : JceStruct
        {
            public int i = 7; public string missing = "kept";
            public override void WriteTo(JceOutputStream _os) { }
            public override void ReadFrom(JceInputStream _is) { i = _is.Read(i, 1, false); missing = _is.Read(missing, 20, false); }
        }

        /// <summary>
        /// Reads tag 20 as required, and the empty output of OnlyTag1.WriteTo has no tag 20 to
        /// find.
        /// </summary>
        class RequiresTag20 : JceStruct
        {
            public string s;
            public override void WriteTo(JceOutputStream _os) { }
            public override void ReadFrom(JceInputStream _is) { s = _is.Read(s, 20, true); }
        }

        [Fact]
        public void StructWithEveryFieldKindSurvivesSerializer()
        {
            // The values go past the range of smaller types: -70000 is beyond short, 4000000000
            // beyond int, 1 << 40 beyond 32 bits, and the string is 300 characters, longer than
            // 255.
            var sent = new AllKinds
            {
                b = true, i = -70000, u = 4000000000, l = 1L << 40, f = 1.5f, d = -2.25, s = new string('x', 300),
                bytes = new byte[] { 1, 2, 255 }, vBytes = new List<byte> { 9, 8 }, vText = new List<string> { "a", "" },
                map = new Dictionary<string, List<Inner>> { ["k"] = new List<Inner> { new Inner { sName = "n" } } },
                inner = new Inner { sName = "in" }, farTag = 3
            };

            // FromString reads back what ToString wrote, so the text form is checked along with
            // the struct.
            var got = JceSerializer.FromString<AllKinds>(JceSerializer.ToString(sent));

            Assert.Equal((sent.b, sent.i, sent.u, sent.l, sent.f, sent.d, sent.s), (got.b, got.i, got.u, got.l, got.f, got.d, got.s));
            Assert.Equal(sent.bytes, got.bytes);
            Assert.Equal(sent.vBytes, got.vBytes);
            Assert.Equal(sent.vText, got.vText);
            Assert.Equal("n", got.map["k"][0].sName);
            Assert.Equal("in", got.inner.sName);
            Assert.Equal(3, got.farTag);
        }

        [Fact]
        public void UnknownTagsAreSkippedAndAbsentOptionalFieldsKeepTheirValue()
        {
            // i = 5 lands at tag 1, the only written tag that OnlyTag1 reads, and every other tag
            // is skipped. Tag 20 is never written, so missing keeps "kept".
            var sent = new AllKinds { i = 5, vText = new List<string>(), map = new Dictionary<string, List<Inner>>(), inner = new Inner() };

            var got = JceSerializer.FromBytes<OnlyTag1>(JceSerializer.ToBytes(sent));

            Assert.Equal(5, got.i);
            Assert.Equal("kept", got.missing);
        }

        [Fact]
        public void MissingRequiredTagFailsTheDecode()
        {
            // FromBytes returns null rather than throwing when a required tag is missing.
            Assert.Null(JceSerializer.FromBytes<RequiresTag20>(JceSerializer.ToBytes(new OnlyTag1())));
        }

        [Fact]
        public void TypedValuesSurviveTypedWriterAndReader()
        {
            var os = new JceOutputStream();
            var writer = new JceTypedWriter(os);
            // Mixed values, including a null and a JsFunction, are written as one array.
            writer.WriteAll(new object[] { null, 42, "text", true, new JsFunction { InternalFunctionId = 77 }, 2.5 });

            // Next reads the whole sequence back as one object array, in the order written.
            object[] values = (object[])new JceTypedReader(new JceInputStream(writer.GetBytes())).Next();

            Assert.Null(values[0]);
            Assert.Equal(42, values[1]);
            Assert.Equal("text", values[2]);
            Assert.Equal(true, values[3]);
            Assert.Equal(77, ((JsFunction)values[4]).InternalFunctionId);
            Assert.Equal(2.5, System.Convert.ToDouble(values[5]));
        }

        [Fact]
        public void FunctionCodeWritesFractionalNumbersWithAPointInEveryCulture()
        {
            CultureInfo before = CultureInfo.CurrentCulture;
            // de-DE writes 1.5 as 1,5, which would read as two arguments in the generated call.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("return f(1.5,'a')", new RpcCall { Name = "f", Args = new object[] { 1.5, "a" } }.GetFunctionCode());
            }
            finally
            {
                // Put back so later tests run in the culture they started with.
                CultureInfo.CurrentCulture = before;
            }
        }
    }
}
