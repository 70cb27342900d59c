/*
 * Tests OptionHelper against a private copy of the language database for each test. The
 * constructor makes a temporary folder, copies walang.mdb into it, makes it the working folder,
 * and then inserts three option rows and one common-code row. Dispose switches back and deletes
 * the folder with its copy.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Rensato.Jaltetia;
using Rensato.Jaltetia.App.Common.Functions.Data;
using Rensato.Jaltetia.Common.Util.QueryHelper;
using Rensato.Tests.Language;
using Xunit;

namespace Rensato.Tests.Client
{
    public class OptionHelperTests : IDisposable
    {
        private readonly string _oldFolder = Environment.CurrentDirectory;
        /// <summary>
        /// The GUID gives each test instance a folder of its own, so copies never collide.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "options-" + Guid.NewGuid().ToString("N"));

        public OptionHelperTests()
        {
            // A copy of the language database, with option rows, in the working folder.
            Directory.CreateDirectory(_folder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "walang.mdb"), Path.Combine(_folder, "walang.mdb"));
            // Set before the query helper is built, so the inserts reach the copy in this folder.
            Environment.CurrentDirectory = _folder;
            var helper = new OleDbQueryHelperEx(LanguageTests.ConnectionString);
            // The MODE rows go in with sort order 2 before 1, and the BEEP row uses another detail
            // code, so the test shows both ordering and filtering.
            foreach (var row in new[] { new object[] { "READER", "MODE", "2", 2, "Card and PIN" }, new object[] { "READER", "MODE", "1", 1, "Card only" }, new object[] { "READER", "BEEP", "9", 1, "Beep" } })
            {
                helper.ExecuteNonQuery("INSERT INTO [C_SYS_OPTION_D_LIST] ([OPTIONCODEM],[OPTIONCODED],[OPTIONLISTCD],[SORTORDER],[ENG_LANG]) VALUES (?,?,?,?,?)",
                    new OleDbParamList(row.Select((value, i) => new OleDbParameter("p" + i, OleDbType.VarWChar) { Value = value }).ToArray()));
            }
            helper.ExecuteNonQuery("INSERT INTO [C_SYS_COMMON_D] ([CODEM],[CODED],[CODE],[SORT],[ENG_LANG]) VALUES ('LNG','01','EN',1,'English')");
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _oldFolder;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void OptionListsComeAsValueAndTextInTheirOrder()
        {
            DataTable options = OptionHelper.GetOptionList("READER", "MODE");
            // Only the two MODE rows come back, ordered by SORTORDER, each with its list code as
            // VALUE and the English text as TEXT.
            Assert.Equal(new[] { "1:Card only", "2:Card and PIN" }, options.Rows.Cast<DataRow>().Select(r => r["VALUE"] + ":" + r["TEXT"]).ToArray());

            // The extra condition narrows the list to the row with code 2.
            Assert.Single(OptionHelper.GetOptionList("READER", "MODE", "[OPTIONLISTCD] = '2'").Rows);

            DataTable common = OptionHelper.GetCommonList("LNG", 1);
            Assert.Equal("EN", Assert.Single(common.Rows.Cast<DataRow>())["VALUE"]);
            // With 2 instead of 1, the call returns null rather than an empty table.
            Assert.Null(OptionHelper.GetCommonList("LNG", 2));
        }
    }
}
