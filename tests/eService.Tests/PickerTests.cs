/*
 * Checks the company and service centre pickers of api/Common with a signed-in client. It reads
 * the tenant's company list, then the centres of company 100 filtered by a quoted centre list.
 */
using System.Net.Http.Json;
using System.Text.Json;

namespace eService.Tests
{
    /// <summary>api/Common: the company and service centre pickers over the ERP stand-in.</summary>
    public class PickerTests : IClassFixture<Api>
    {
        private readonly Api api;
        public PickerTests(Api api) => this.api = api;

        [Fact]
        public async Task TheCompaniesAndTheCentresOfTheListAreOffered()
        {
            HttpClient signedIn = await api.SignedIn();
            JsonElement companies = await signedIn.GetFromJsonAsync<JsonElement>("api/Common/getCompanyList/T1/admin");
            // Exactly companies 100 and 200, in that order.
            Assert.Equal(new[] { "100", "200" }, companies.EnumerateArray().Select(c => c.GetProperty("companyId").GetString()));

            // The status is not checked here, so a failed call shows up as a parse or assertion
            // error.
            HttpResponseMessage response = await signedIn.PostAsJsonAsync("api/Common/getServiceCenterList", new { TenantCode = "T1", CurrentUser = "admin", Company = "100", ServiceCenterList = "'SC2'" }, Api.AsWritten);
            JsonElement centre = Assert.Single((await response.Content.ReadFromJsonAsync<JsonElement>()).EnumerateArray());
            Assert.Equal("South centre", centre.GetProperty("servCntrDesc").GetString());
        }
    }
}
