/*
 * Checks that JsonContent serialises an anonymous object into a UTF-8 JSON body with a matching
 * content type and charset.
 */
using System;
using System.Threading.Tasks;
using DortaVo.Http;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class JsonContentTests
    {
        [Fact]
        public async Task JsonContent_IsAUtf8JsonBody()
        {
            var content = new JsonContent(new { Name = "Été", Level = 3 });

            Assert.Equal("application/json", content.Headers.ContentType.MediaType);
            Assert.Equal("utf-8", content.Headers.ContentType.CharSet);
            Assert.Equal("{\"Name\":\"Été\",\"Level\":3}", await content.ReadAsStringAsync());
            // Bytes 9 and 10 are É in UTF-8 (0xC3 0x89), right after the 9 ASCII bytes of
            // {"Name":".
            Assert.Equal(new byte[] { 0xC3, 0x89 }, new ArraySegment<byte>(await content.ReadAsByteArrayAsync(), 9, 2));
        }
    }
}
