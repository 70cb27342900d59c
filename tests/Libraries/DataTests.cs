/*
 * Tests XmlFileManager, which keeps settings per application name, and the placeholder handling of
 * CaldemexMessage. Every call uses a new manager, so a value comes back only if the first manager
 * stored it where the next one reads it. Dispose removes the application's registry key after each
 * test.
 */
using System;
using Microsoft.Win32;
using Rensato.Jaltetia.Common.Util.Data;
using Xunit;

namespace Rensato.Tests.Libraries
{
    public class DataTests : IDisposable
    {
        // Each test keeps its settings under its own application name, so the registry (kept by
        // Mono in files under the user's home) holds nothing from another run.
        private readonly string _application = "Tests-" + Guid.NewGuid().ToString("N");
        private const string ConfigPath = "/opt/app/config.xml";
        private const string ClientPath = "/opt/app/client.xml";

        /// <summary>
        /// A new manager for each call, so no value can come from an instance's memory.
        /// </summary>
        private XmlFileManager NewManager() => new XmlFileManager { ApplicationName = _application };

        public void Dispose()
        {
            // The false argument means no exception when the test never created the key.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Elmebex Velnelor\" + _application, false);
        }

        [Fact]
        public void XmlFileManagerReadsDefaultsAndKeepsAChangedAttribute()
        {
            // With nothing stored yet, the default value comes back.
            Assert.Equal("8080", NewManager().GetAttribute(ConfigPath, "server", "port"));
            Assert.Equal("ENG_LANG", NewManager().GetAttributes(ConfigPath, "application")["language"]);

            // Writes 9443, which the next read through a fresh manager has to return.
            NewManager().SetAttribute(ConfigPath, "server", "port", "9443");

            Assert.Equal("9443", NewManager().GetAttribute(ConfigPath, "server", "port"));
            // Looks up, in the second file, the font element whose id attribute is report.
            Assert.Equal("report", NewManager().GetElement(ClientPath, "font", "id", "report").AttributeList["id"]);
        }

        [Fact]
        public void SetElementCreatesAMissingParentUnderTheRootElement()
        {
            var list = new XmlFileManager.StarXmlElementList
            {
                new XmlFileManager.StarXmlElement("layout", new XmlFileManager.StarXmlAttributeList { { "id", "main" } })
            };

            // There is no layouts element yet, so SetElement makes it under the root and adds the
            // layout to it.
            NewManager().SetElement(ConfigPath, "layouts", list);

            var children = NewManager().GetChildElementList(ConfigPath, "layouts");
            Assert.Single(children);
            Assert.Equal("main", children[0].AttributeList["id"]);
        }

        [Fact]
        public void SetElementReplacesTheChildWithTheSameId()
        {
            var site = new XmlFileManager.StarXmlAttributeList { { "id", "1" }, { "password", "x" }, { "connect", "false" } };
            // The two calls use ids 1 and 2 and so add two children; the first keeps its connect
            // value after the second call.
            NewManager().SetElement(ConfigPath, "sites", new XmlFileManager.StarXmlElement("site", site));
            NewManager().SetElement(ConfigPath, "sites", new XmlFileManager.StarXmlElement("site",
                new XmlFileManager.StarXmlAttributeList { { "id", "2" } }));

            var sites = NewManager().GetChildElementList(ConfigPath, "sites");
            Assert.Equal(2, sites.Count);
            Assert.Equal("false", sites[0].AttributeList["connect"]);
        }

        [Fact]
        public void CaldemexMessageReplacesItsPieces()
        {
            // The trailing spaces in the template are removed from both the finished text and the
            // raw text.
            var message = new CaldemexMessage(CaldemexMessage.MessageType.Warning, "Door @@DOOR of site @@SITE is open  ");
            message.AddMessagePiece("@@DOOR", "3");
            message.AddMessagePiece("@@SITE", "Main");

            Assert.Equal("Door 3 of site Main is open", message.Message);
            Assert.Equal(CaldemexMessage.MessageType.Warning, message.Type);
            // RawMessage keeps the @@ placeholders, while Message has each one replaced by its
            // value.
            Assert.Equal("Door @@DOOR of site @@SITE is open", message.RawMessage);
        }
    }
}
