/*
 * Places empty files under Documents/<language>/<standard> and checks the descriptions, order and
 * paths that GetDocumentVerbs returns for an IED with a given language and standard.
 */
using System.IO;
using System.Linq;
using DRAVEVIO.PCM.Data;
using DRAVEVIO.PCM.Data.EnumTypes;
using DRAVEVIO.PCM.ObjectTypes.FI;
using DRAVEVIO.PCM.PCMInterfaces.Tools;
using Xunit;

namespace Tests
{
    // The documents are made in the Documents folder two folders above this build's Tiger.dll,
    // where the plug-in looks for them, and removed afterwards.
    public class DocumentVerbTests : System.IDisposable
    {
        /// <summary>
        /// Example: if Tiger.dll sits in …/src/bin/Debug, the directory is …/src/bin/Debug, its
        /// parent is …/src/bin, and that parent's parent gives …/src/Documents.
        /// </summary>
        private readonly string documents = Path.Combine(Directory.GetParent(Path.GetDirectoryName(typeof(TigerObject).Assembly.Location)).Parent.FullName, "Documents");
        private readonly Project project = new Project();

        /// <summary>
        /// xUnit creates a new instance for each test and disposes it afterwards, so the recursive
        /// delete clears files left by the previous test.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(documents)) Directory.Delete(documents, true);
            project.Dispose();
        }

        /// <summary>
        /// The full path returned here is the expected verb Path, so the assertions compare exact
        /// strings.
        /// </summary>
        private string Place(string language, string standard, string file)
        {
            string folder = Path.Combine(documents, language, standard);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, file), "");
            return Path.Combine(folder, file);
        }

        /// <summary>
        /// Each call adds a new IED under the root, so the last test works on two separate IEDs.
        /// </summary>
        private PCMDocumentVerbCollection Verbs(string language, string standard)
        {
            NavigatorStructureObject ied = project.Add(project.Root, DataStructureObjectType.DeviceNso, project.Tiger);
            ied.Dso.SetPropertyValue("Language", language);
            ied.Dso.SetPropertyValue("Standard", standard);
            return project.Tiger.GetDocumentVerbs(ied);
        }

        [Fact]
        public void AnotherLanguageWithAnsiGetsTheEnglishIecDocumentsInOrder()
        {
            // The files are created in a different order from the expected one, so the test checks
            // the object type's own ordering rather than the order of creation.
            string dnpPoints = Place("EN", "IEC", "REM620 DNP3 Point List Manual.pdf");
            string technical = Place("EN", "IEC", "620 Series Technical Manual.pdf");
            string parameters = Place("EN", "IEC", "RE_620 Parameters_1YHT904683A.htm");
            string guide = Place("EN", "IEC", "REM620 Product Guide.pdf");
            string installation = Place("EN", "IEC", "620 Series Installation Manual.pdf");

            // No FI or ANSI folder exists, so the expected result comes entirely from EN/IEC.
            PCMDocumentVerbCollection verbs = Verbs("FI", "ANSI");

            Assert.Equal(new[] { "Product Guide", "Installation Manual", "Technical Manual", "Parameter List", "DNP3 Point List Manual" }, verbs.Select(v => v.Description));
            Assert.Equal(new[] { guide, installation, technical, parameters, dnpPoints }, verbs.Select(v => v.Path));
        }

        [Fact]
        public void TheIedsLanguageUnderIecComesBeforeEnglish()
        {
            string finnishGuide = Place("FI", "IEC", "REM620 Product Guide.pdf");
            // The English guide is present but left out of the expected list, because the Finnish
            // guide is expected in its place.
            Place("EN", "IEC", "REM620 Product Guide.pdf");
            string englishInstallation = Place("EN", "IEC", "620 Series Installation Manual.pdf");

            Assert.Equal(new[] { finnishGuide, englishInstallation }, Verbs("FI", "ANSI").Select(v => v.Path));
        }

        [Fact]
        public void ArHelperIsGivenTheTechnicalManualWhenThereIsOne()
        {
            string arHelper = Place("EN", "IEC", "AutoReclosingHelp.exe");
            string labelPrint = Place("EN", "IEC", "LabelPrint.exe");

            PCMDocumentVerbCollection verbs = Verbs("EN", "IEC");
            Assert.Equal(new[] { "AR Helper", "Label Printing" }, verbs.Select(v => v.Description));
            Assert.Equal(new[] { arHelper, labelPrint }, verbs.Select(v => v.Path));

            // Only after the manual exists does the test expect the AR Helper path to carry the
            // quoted manual path and 154 after a question mark.
            string technical = Place("EN", "IEC", "620 Series Technical Manual.pdf");
            Assert.Equal(arHelper + "?\"" + technical + "\" 154", Verbs("EN", "IEC").Single(v => v.Description == "AR Helper").Path);
        }
    }
}
