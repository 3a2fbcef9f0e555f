/*
 * Tests that CreateLDToolFile fills the LD template from an IED's edited setting-group values and
 * the relay's fault records, then writes it to the data location. Each test builds an IED with Ied
 * or IedWithRecords, which seed the parameter server's edited values and the communication
 * service's online values and fault records. It then calls CreateLDToolFile and reads the XML
 * back. xUnit creates a fresh instance for each test, and so a fresh Project with its own data
 * directory, and disposes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.ObjectTypes.FI;
using Xunit;

namespace Tests
{
    public class LDToolFileTests : IDisposable
    {
        /// <summary>
        /// groupElements and groupParameters pair up by index: template element k of a setting
        /// group is filled from parameter k, so HighOperateValue comes from HiSet.setVal.
        /// </summary>
        private static readonly string[] groupElements = { "HighOperateValue", "LowOperateValue", "EndSection1", "SlopeSection2", "EndSection2" };
        private static readonly string[] groupParameters = { "HiSet.setVal", "LoSet.setVal", "EndScn1.setMag.f", "SpeScn2.setMag.f", "EndScn2.setMag.f" };
        private static readonly string[] phases = { "PhaseA", "PhaseB", "PhaseC" };

        private readonly Project project = new Project();
        /// <summary>
        /// The template is expected next to the assembly that holds TigerObject.
        /// </summary>
        private readonly string template = Path.Combine(Path.GetDirectoryName(typeof(TigerObject).Assembly.Location), "LDTemplate.xml");

        public void Dispose()
        {
            project.Dispose();
        }

        private string LDFile
        {
            // CreateLDToolFile is expected to return this path and write the file there.
            get { return Path.Combine(project.Kernel.PCMDataLocation, "Differential Characteristics Tool", "LDTemplate_LD.xml"); }
        }

        // An IED with edited values for all six setting groups: group g, value k gives g * 10 + k.
        private NavigatorStructureObject Ied(string orderCode)
        {
            NavigatorStructureObject ied = project.Add(project.Root, DataStructureObjectType.DeviceNso, project.Tiger);
            ied.Dso.SetPropertyValue("OrderCode", orderCode);
            // Keys end in _SG_ and the group number; group 2 with k = 0 stores 21 under
            // LD0.MPDIF1.HiSet.setVal_SG_2.
            for (int group = 1; group <= 6; group++)
                for (int k = 0; k < 5; k++)
                    project.Pds.EditedValues(ied)["LD0.MPDIF1." + groupParameters[k] + "_SG_" + group] = group * 10 + k + 1;
            return ied;
        }

        // A relay keeping maxRow records behind FLTMSTA1: in row r, the time is time with r
        // for {0}, and current n (1 to 12) is r, ".", n in two digits, then "456".
        private NavigatorStructureObject IedWithRecords(int count, int maxRow, string time)
        {
            NavigatorStructureObject ied = Ied("NBCBNAAAAAAAAAAAAB");
            // The operation count and the stored row count are set separately, so a test can make
            // the count exceed the rows.
            project.Relays.OnlineValues(ied)["LD0.FLTMSTA1.OpCnt.stVal"] = count;
            project.Relays.OnlineValues(ied)["LD0.FLTMSTA1.SelRow.maxVal"] = maxRow;
            string[] names = { "MxDifAClc", "MxRstAClc", "DifAmps", "RstAmps" };
            for (int row = 1; row <= maxRow; row++)
            {
                Dictionary<string, object> record = new Dictionary<string, object>();
                record["LD0.FLTMSTA1.OpCnt.t"] = string.Format(time, row);
                // Each phase has four currents: n = 5 picks names[0] with letter B, giving key
                // LD0.FLTMSTA1.MxDifAClcB.mag.f and value "1.05456" in row 1.
                for (int n = 1; n <= 12; n++)
                    record["LD0.FLTMSTA1." + names[(n - 1) % 4] + "ABC"[(n - 1) / 4] + ".mag.f"] = row + "." + n.ToString("00") + "456";
                project.Relays.FaultRecords(ied).Add(record);
            }
            return ied;
        }

        private static XmlNodeList Records(string path)
        {
            XmlDocument file = new XmlDocument();
            file.Load(path);
            // The tests index the returned list as if record r - 1 comes from row r.
            return file.SelectNodes("/RED615Tool/FaultRecords/FaultRecord");
        }

        [Fact]
        public void FillsTheTemplateFromTheSettingsAndTheRelaysRecords()
        {
            NavigatorStructureObject ied = IedWithRecords(2, 32, "{0:00}.12.2026 10.3045.123");

            // The returned path is checked first; the file at that path is then read directly.
            Assert.Equal(LDFile, project.Tiger.CreateLDToolFile(template, ied));

            XmlDocument file = new XmlDocument();
            file.Load(LDFile);
            // Each SettingGroup is matched by its Name attribute, so all six groups and their five
            // values are checked.
            for (int group = 1; group <= 6; group++)
                for (int k = 0; k < 5; k++)
                    Assert.Equal((group * 10 + k + 1).ToString(), file.SelectSingleNode("//SettingGroup[@Name='Setting group " + group + "']/" + groupElements[k]).InnerText);
            XmlNodeList records = file.SelectNodes("/RED615Tool/FaultRecords/FaultRecord");
            // Only two records are expected from the 32 stored rows, because the count is 2.
            Assert.Equal(2, records.Count);
            string[] currents = { "MaxDiffCurrent", "MaxBiasCurrent", "DiffCurrent", "BiasCurrent" };
            for (int row = 1; row <= 2; row++)
            {
                // Row 1's relay time "01.12.2026 10.3045.123" is expected as 2026-12-01T10-30:45,
                // with the milliseconds dropped.
                Assert.Equal("2026-12-0" + row + "T10-30:45", records[row - 1]["Time"].InnerText);
                for (int n = 1; n <= 12; n++)
                    Assert.Equal(row + n.ToString("00") + ".456", records[row - 1][phases[(n - 1) / 4]][currents[(n - 1) % 4]].InnerText);
            }
            // CreateLDToolFile is expected to have written these online values during its run,
            // leaving EditSG and the row selection at 1 and CnfEdit at 0.
            Assert.Equal(1, Convert.ToInt32(project.Relays.OnlineValues(ied)["LD0.LLN0.SGCB.EditSG"]));
            Assert.Equal(1, Convert.ToInt32(project.Relays.OnlineValues(ied)["LD0.FLTMSTA1.SelRow.Oper.ctlVal"]));
            Assert.Equal(0, Convert.ToInt32(project.Relays.OnlineValues(ied)["LD0.LLN0.SGCB.CnfEdit"]));
        }

        [Fact]
        public void VariantDAReadsFourRecordsOfThreeValuesAPhaseWithoutACount()
        {
            XmlDocument threeValues = new XmlDocument();
            threeValues.Load(template);
            foreach (string phase in phases)
            {
                XmlNode node = threeValues.SelectSingleNode("//FaultRecord/" + phase);
                // Each phase element of the template's fault record is emptied and given three
                // current elements instead of four.
                node.RemoveAll();
                foreach (string current in new[] { "MaxDiffCurrent", "MaxBiasCurrent", "MinBiasCurrent" })
                    node.AppendChild(threeValues.CreateElement(current));
            }
            string ownTemplate = Path.Combine(project.Kernel.PCMDataLocation, "LDTemplate.xml");
            // The data location may not exist yet, and Save fails without the directory.
            Directory.CreateDirectory(project.Kernel.PCMDataLocation);
            threeValues.Save(ownTemplate);
            // The test expects this order code to read the separate nodes FLTMSTA1 to FLTMSTA4. No
            // OpCnt.stVal and no fault records are set.
            NavigatorStructureObject ied = Ied("NBDAAAAAAAAAAAAAAA");
            string[] names = { "MaxDifA", "MaxRstA", "MinRstA" };
            for (int record = 1; record <= 4; record++)
            {
                project.Relays.OnlineValues(ied)["LD0.FLTMSTA" + record + ".OpCnt.t"] = "0" + record + ".12.2026 10.3045.123";
                /// <summary>
                /// n = 4 gives MaxDifA2, the first current of the second phase; record 2 stores
                /// "2.4" there.
                /// </summary>
                for (int n = 1; n <= 9; n++)
                    project.Relays.OnlineValues(ied)["LD0.FLTMSTA" + record + "." + names[(n - 1) % 3] + ((n - 1) / 3 + 1) + ".mag.f"] = record + "." + n;
            }

            XmlNodeList records = Records(project.Tiger.CreateLDToolFile(ownTemplate, ied));

            Assert.Equal(4, records.Count);
            for (int record = 1; record <= 4; record++)
            {
                Assert.Equal("2026-12-0" + record + "T10-30:45", records[record - 1]["Time"].InnerText);
                /// <summary>
                /// "2.4" is expected as "240", found by its child position within the phase
                /// element.
                /// </summary>
                for (int n = 1; n <= 9; n++)
                    Assert.Equal(record + "" + n + "0", records[record - 1][phases[(n - 1) / 3]].ChildNodes[(n - 1) % 3].InnerText);
            }
        }

        [Fact]
        public void ACountAboveTheStoredRowsGivesTheStoredRows()
        {
            // With a count of 5 but only 3 stored rows, three records are expected.
            Assert.Equal(3, Records(project.Tiger.CreateLDToolFile(template, IedWithRecords(5, 3, "14.12.2026 10.3045.123"))).Count);
        }

        [Fact]
        public void ARelayTimeInAnotherFormGivesTheDefaultTime()
        {
            XmlNodeList records = Records(project.Tiger.CreateLDToolFile(template, IedWithRecords(1, 32, "2026-12-14 10:30:45")));

            // A relay time in ISO form doesn't match the dd.MM.yyyy form used elsewhere, so the
            // record is expected to get this fixed time.
            Assert.Equal("2008-1-1T00:00:00-00:00", records[0]["Time"].InnerText);
        }

        [Fact]
        public void ACountThatCantBeReadLeavesWithNoFile()
        {
            // No online values are set, so reading the count is expected to time out, and no file
            // may be left at LDFile.
            NavigatorStructureObject ied = Ied("NBCBNAAAAAAAAAAAAB");

            Assert.Throws<TimeoutException>(() => project.Tiger.CreateLDToolFile(template, ied));
            Assert.False(File.Exists(LDFile));
        }
    }
}
