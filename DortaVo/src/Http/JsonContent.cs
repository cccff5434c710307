/*
 * HTTP request body holding an object serialized by Json.NET, sent as UTF-8 application/json.
 */
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace DortaVo.Http
{
    public class JsonContent : StringContent
    {
        public JsonContent(object o) : base(JsonConvert.SerializeObject(o), Encoding.UTF8, "application/json") { }
    }
}
