/*
 * Checks that an IAC_VehicleEvents implementation passes OnKeyPress's ref argument through so the
 * caller sees a handler's change, and that the hhzjcx, hhclxx and hhzbhgjl records serialize and
 * deserialize with Json.NET under their own field names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RendaRix;
using Vehicle_Login;
using Xunit;

namespace BackEnd.Tests
{
    public class RecordsAndEventsTests
    {
        /// <summary>
        /// Every interface member is implemented, but only OnKeyPress does anything: it raises
        /// KeyPress.
        /// </summary>
        private class KeySink : IAC_VehicleEvents
        {
            public event IAC_VehicleEvents_OnKeyPressEventHandler KeyPress;
            /// <summary>
            /// A handler has to be subscribed before this is called, because the event is invoked
            /// directly.
            /// </summary>
            public void OnKeyPress(ref short Key) { KeyPress(ref Key); }
            public void OnActivate() { }
            public void OnClick() { }
            public void OnCreate() { }
            public void OnDblClick() { }
            public void OnDestroy() { }
            public void OnDeactivate() { }
            public void OnMouseEnter() { }
            public void OnMouseLeave() { }
            public void OnPaint() { }
        }

        [Fact]
        public void AKeyChangedByTheHandlerIsReadBackThroughTheEventInterface()
        {
            KeySink sink = new KeySink();
            sink.KeyPress += (ref short Key) => Key = 0;
            short key = 13;
            ((IAC_VehicleEvents)sink).OnKeyPress(ref key);
            Assert.Equal(0, key);
        }

        [Fact]
        public void RecordsTravelUnderTheirProtocolFieldNames()
        {
            // Reparsing the JSON into a JObject checks the property names exactly as written,
            // spellings included.
            JObject line = JObject.Parse(JsonConvert.SerializeObject(new hhzjcx { testexpiredade = "2027-12-31", wsrovider = "南京环科" }));
            Assert.Equal("2027-12-31", (string)line["testexpiredade"]);
            Assert.Equal("南京环科", (string)line["wsrovider"]);
            hhclxx car = JsonConvert.DeserializeObject<hhclxx>("{\"license\":\"苏A12345\",\"enginespeed\":\"5600\"}");
            Assert.Equal("5600", car.enginespeed);
            hhzbhgjl failed = JsonConvert.DeserializeObject<hhzbhgjl>("{\"tsno\":\"320100000101\",\"testno\":\"T1\"}");
            Assert.Equal("320100000101", failed.tsno);
        }
    }
}
