/*
 * Tests the api/Idm document endpoints in two modes: files written to a per-test folder of the
 * document share, and uploads that go to IDM while the IDMEnabled setting is switched on. Share
 * and IdmOn each return a disposable that undoes what they set up, so every test opens them with
 * using before it posts anything. Upload and Segment build the request bodies for uploading,
 * listing and counting. Each test gets a fresh instance and so its own order number, and the
 * cleanup queries match rows by that number as a prefix.
 */
using System.Net.Http.Json;
using System.Text.Json;
using System.Web;

namespace eService.Tests
{
    /// <summary>
    /// The documents of a segment (api/Idm): from the document share, a folder per segment below the
    /// working directory (the tenant's folder settings are relative), and from IDM through the
    /// outside-services stand-in. Each test works on an order of its own.
    /// </summary>
    public class DocumentTests : IClassFixture<Api>
    {
        private readonly Api api;
        public DocumentTests(Api api) => this.api = api;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own "D" plus ten
        /// upper-case hex characters (eleven characters in all). Unit, Folder and the cleanup
        /// queries all derive from this value.
        /// </summary>
        private readonly string order = "D" + Guid.NewGuid().ToString("N")[..10].ToUpperInvariant();
        private string Unit => order + "U";
        /// <summary>
        /// The segment's folder is &lt;working dir&gt;/DocumentShare/&lt;Unit&gt;/&lt;order&gt;/1.
        /// The trailing "1" is the segment number that Segment and Upload send.
        /// </summary>
        private string Folder => Path.Combine(Directory.GetCurrentDirectory(), "DocumentShare", Unit, order, "1");

        /// <summary>
        /// Signs in again for every call. The reply body is returned as a JsonElement.
        /// </summary>
        private async Task<JsonElement> Post(string path, object body) => await Api.PostOrDefault(await api.SignedIn(), path, body);

        /// <summary>Puts the files into the segment's folder of the share; removes them when disposed.</summary>
        private IDisposable Share(params string[] files)
        {
            foreach (string file in files)
            {
                // Creates each subfolder a path names, such as Images/ThumbNails, before the file
                // is written into it.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Folder, file)));
                // Each file holds "content of <its relative path>", so a test can tell from a
                // download which file was served.
                File.WriteAllText(Path.Combine(Folder, file), "content of " + file);
            }
            // Deletes the whole unit folder recursively, so it also removes the order and segment
            // folders that Folder sits under.
            return new Cleanup(() => Directory.Delete(Path.Combine(Directory.GetCurrentDirectory(), "DocumentShare", Unit), true));
        }

        /// <summary>Keeps the documents in IDM until disposed, and removes the test's upload rows then.</summary>
        private IDisposable IdmOn()
        {
            // Switches the tenant to IDM mode, in which uploads, listings and counts go through
            // IDM instead of the share.
            Api.Scalar("eservice_t1", "UPDATE MstApplicationConfiguration SET `Value` = 'true' WHERE `Key` = 'IDMEnabled'");
            return new Cleanup(() =>
            {
                // Sets IDMEnabled to 'false' rather than restoring an earlier value. The LIKE on
                // the order prefix also removes rows of the quoted order number that the upload
                // test makes.
                Api.Scalar("eservice_t1", "UPDATE MstApplicationConfiguration SET `Value` = 'false' WHERE `Key` = 'IDMEnabled'; DELETE FROM TrnFileUploadDetails WHERE ServiceOrder LIKE CONCAT(@O, '%')", ("@O", order));
                // Deletes the IDM items whose MDS_id1 attribute starts with the order first, then
                // any attribute rows left without an item, and last the eToolsFile rows of the
                // staged upload (TransactionNo is order + "-1").
                Api.Scalar("eservice_erp", @"DELETE FROM IdmItem WHERE Id IN (SELECT a.ItemId FROM IdmItemAttr a WHERE a.Name = 'MDS_id1' AND a.Value LIKE CONCAT(@O, '%'));
                    DELETE FROM IdmItemAttr WHERE ItemId NOT IN (SELECT i.Id FROM IdmItem i);
                    DELETE FROM eToolsFile WHERE TransactionNo = CONCAT(@O, '-1')", ("@O", order));
            });
        }

        /// <summary>
        /// Sends one file of three bytes, 1, 2 and 3, which encode to "AQID" in base64. ImgDocData
        /// is itself a JSON string inside the body. With staging "true", FilePath
        /// "staging/&lt;name&gt;" is what ends up in eToolsFile.
        /// </summary>
        private object Upload(string staging, string fileName, string fileType, string serviceOrder = null) => new
        {
            TenantCode = "T1", CurrentUser = "admin", Company = "100", SO = serviceOrder ?? order, SOS = "1", UnitNumber = Unit, IsIDMStagingUpload = staging,
            ImgDocData = JsonSerializer.Serialize(new[] { new { FileData = Convert.ToBase64String(new byte[] { 1, 2, 3 }), FileName = fileName, FileType = fileType, FilePath = "staging/" + fileName } })
        };

        /// <summary>
        /// fileType chooses what is listed: "documents" and "images" are tested against the share,
        /// and "videos" has no query mapping in IDM mode.
        /// </summary>
        private object Segment(string fileType, string serviceOrder = null) => new
        {
            TenantCode = "T1", CurrentUser = "admin", UnitNo = Unit, ServiceOrderNo = serviceOrder ?? order, SegmentNo = "1", Company = "100", FileType = fileType, NextPage = "0", BHLDocPath = "doc?tenantCode=T1"
        };

        [Fact]
        public async Task TheSegmentsDocumentsAndImagesAreListedFromItsFoldersOfTheShare()
        {
            using IDisposable share = Share("Documents/report.pdf", "Documents/notes.zip", "SignOff/signoff.pdf", "Images/pump.jpg", "Images/ThumbNails/pump.jpg", "Images/valve.jpg");
            // notes.zip lies in Documents but is not expected, so the listing passes over it. Each
            // entry is reduced to its name plus the filepath query value of its fileURL, and
            // Order() makes the check independent of the listing order. The folder part uses
            // forward slashes, and the file name follows a backslash.
            JsonElement documents = (await Post("api/Idm/GetDocumentDetails", Segment("documents"))).GetProperty("documents");
            Assert.Equal(new[] { $"report.pdf DocumentShare/{Unit}/{order}/1/Documents\\report.pdf", $"signoff.pdf DocumentShare/{Unit}/{order}/1/SignOff\\signoff.pdf" },
                documents.EnumerateArray().Select(d => d.GetProperty("fileName") + " " + HttpUtility.ParseQueryString(d.GetProperty("fileURL").GetString().Split('?')[1])["filepath"]).Order());

            // Each image links its thumbnail, which the share serves; an image without one is listed too.
            JsonElement[] images = (await Post("api/Idm/GetDocumentDetails", Segment("images"))).GetProperty("documents").EnumerateArray().OrderBy(i => i.GetProperty("fileName").GetString()).ToArray();
            // The thumbnail in Images/ThumbNails is not listed as an image of its own.
            Assert.Equal(new[] { "pump.jpg", "valve.jpg" }, images.Select(i => i.GetProperty("fileName").GetString()));
            // images[0] is pump.jpg after the ordering. The query of its thumbnailURL is replayed
            // against BHLDocument with currentUser added, and the thumbnail file's content comes
            // back.
            Assert.Equal("content of Images/ThumbNails/pump.jpg", await api.Client.GetStringAsync("api/Idm/BHLDocument?currentUser=admin&" + images[0].GetProperty("thumbnailURL").GetString().Split('?')[1]));
        }

        [Fact]
        public async Task AFileOfTheShareIsSentAsItIs()
        {
            using IDisposable share = Share("SignOff/signoff.pdf");
            // The filePath value is URL-encoded because it carries slashes and a backslash.
            HttpResponseMessage response = await api.Client.GetAsync($"api/Idm/BHLDocument?tenantCode=T1&currentUser=admin&fileName=signoff.pdf&filePath={HttpUtility.UrlEncode($"DocumentShare/{Unit}/{order}/1/SignOff\\signoff.pdf")}");
            response.EnsureSuccessStatusCode();
            Assert.Equal("content of SignOff/signoff.pdf", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task TheShareCountsTheSegmentsImagesAndItsOtherDocuments()
        {
            using IDisposable share = Share("Images/pump.jpg", "Images/ThumbNails/pump.jpg", "Documents/report.pdf", "SignOff/signoff.pdf", "Photos/front.jpg", "Photos/back.jpg");
            // This body has no FileType, unlike Segment.
            var segment = new { TenantCode = "T1", CurrentUser = "admin", UnitNo = Unit, ServiceOrderNo = order, SegmentNo = "1", Company = "100" };
            JsonElement count = await Post("api/Idm/GetDocumentCount", segment);
            // The count is 1 image and 2 other documents. Only pump.jpg counts as an image,
            // because the thumbnail sits in a subfolder and Photos is not the image folder by
            // default. report.pdf and signoff.pdf are the other documents.
            Assert.Equal((1, 2), (count.GetProperty("imagesCount").GetInt32(), count.GetProperty("otherDocCount").GetInt32()));

            // The company's own image folder wins over the one of all companies.
            Api.Scalar("eservice_t1", @"INSERT INTO MstApplicationConfiguration (Company, ServiceCenter, `Key`, `Value`, ValueType, Description, GroupName, DefaultValue, ConfigurationType, Module,
                IsVisible, IsEditable, IsEETSettings, IsKeyVault, CreatedBy, CreatedOn) VALUES ('100', 'all', 'ImageFolderPath', 'DocumentShare/{UnitNo}/{SO}/{SOS}/Photos', 'string', '', 'Documents', '', 1, 1, 1, 1, 0, 0, 'test', UTC_TIMESTAMP())");
            // With the company-100 row, the image folder becomes Photos, which holds front.jpg and
            // back.jpg, so imagesCount is 2.
            try
            {
                Assert.Equal(2, (await Post("api/Idm/GetDocumentCount", segment)).GetProperty("imagesCount").GetInt32());
            }
            finally
            {
                // Runs even when the assertion fails, so the override cannot leak into other tests
                // of the tenant.
                Api.Scalar("eservice_t1", "DELETE FROM MstApplicationConfiguration WHERE Company = '100' AND `Key` = 'ImageFolderPath'");
            }
        }

        [Fact]
        public async Task AnUploadGoesToIdmWhereTheSegmentsListAndCountFindIt()
        {
            using IDisposable idm = IdmOn();
            // Only outside requests from this moment on are searched, so requests made by other
            // tests are left out.
            DateTime since = DateTime.UtcNow;
            // "false" means no staging, so the file goes straight to IDM.
            await Post("api/Idm/UploadFiles", Upload("false", "front.jpg", "images"));

            // The upload row carries the IDM item id that the listed fileURL must end with.
            string pid = (string)Api.Scalar("eservice_t1", "SELECT IDM_PID FROM TrnFileUploadDetails WHERE ServiceOrder = @O AND IsBHLIDMUpload = 1", ("@O", order));
            Assert.Contains(Api.ExternalRequestsSince(since), r => r.GetProperty("path").GetString() == "/idm/api/items");
            JsonElement image = Assert.Single((await Post("api/Idm/GetDocumentDetails", Segment("images"))).GetProperty("documents").EnumerateArray());
            Assert.Equal(("front.jpg", order, "1", Unit), (image.GetProperty("fileName").GetString(), image.GetProperty("serviceOrderNo").GetString(), image.GetProperty("segmentNo").GetString(), image.GetProperty("unitNo").GetString()));
            Assert.EndsWith("/" + pid + "/resource", image.GetProperty("fileURL").GetString());
            JsonElement count = await Post("api/Idm/GetDocumentCount", new { TenantCode = "T1", CurrentUser = "admin", UnitNo = Unit, ServiceOrderNo = order, SegmentNo = "1", Company = "100" });
            Assert.Equal((1, 0), (count.GetProperty("imagesCount").GetInt32(), count.GetProperty("documentsCount").GetInt32()));

            // An order number with a quote is searched for as it is; a name without an extension is passed over.
            string quoted = order + "\"";
            // Both uploads use the quoted order number. The IDM cleanup still finds them, because
            // it matches by prefix.
            await Post("api/Idm/UploadFiles", Upload("false", "notes.txt", "documents", quoted));
            await Post("api/Idm/UploadFiles", Upload("false", "README", "documents", quoted));
            Assert.Equal("notes.txt", Assert.Single((await Post("api/Idm/GetDocumentDetails", Segment("documents", quoted))).GetProperty("documents").EnumerateArray()).GetProperty("fileName").GetString());
            // A file type without query mapping searches nothing.
            Assert.Equal(JsonValueKind.Null, (await Post("api/Idm/GetDocumentDetails", Segment("videos", quoted))).GetProperty("documents").ValueKind);
        }

        /// <summary>
        /// A staged upload first only records a file for eTools and does not reach IDM. The
        /// acknowledgement then writes the IDM id to the upload row.
        /// </summary>
        [Fact]
        public async Task AStagedUploadWaitsForEToolsAndItsAcknowledgementRecordsTheIdmItem()
        {
            using IDisposable idm = IdmOn();
            await Post("api/Idm/UploadFiles", Upload("true", "checklist.pdf", "documents"));
            // The row is keyed by order plus "-1", the segment number from Upload, and it stays in
            // status 'open' until acknowledged.
            Assert.Equal("staging/checklist.pdf", Api.Scalar("eservice_erp", "SELECT FilePath FROM eToolsFile WHERE TransactionNo = CONCAT(@O, '-1') AND Status = 'open'", ("@O", order)));

            // Sent through api.Post rather than the signed-in client used by Post.
            await api.Post("api/Idm/AckFileUploadStatus", new { TenantCode = "T1", Company = "100", Status = "Uploaded", TransactionNo = order + "-1", FileName = "checklist.pdf", PId = "MDS_GenericDocument-9-1-LATEST", DocumentID = 9 });
            // The three values come from one concatenated string: the PId from the
            // acknowledgement, the IsBHLIDMUpload flag now 1, and eToolsId 9 taken from
            // DocumentID.
            Assert.Equal("MDS_GenericDocument-9-1-LATEST 1 9", Api.Scalar("eservice_t1", "SELECT CONCAT(IDM_PID, ' ', IsBHLIDMUpload, ' ', eToolsId) FROM TrnFileUploadDetails WHERE ServiceOrder = @O", ("@O", order)));
        }
    }
}
