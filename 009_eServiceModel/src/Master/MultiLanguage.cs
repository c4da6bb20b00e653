/*
 * Gathers cultures, ERP and map language choices, language column choices and localization
 * entries, together with the selected codes and a description.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace eService.Model.Master
{
    public class MultiLanguage
    {
        /// <summary>
        /// All five lists start empty, so they can be enumerated on a new instance without null
        /// checks. The four strings are left null.
        /// </summary>
        public MultiLanguage()
        {
            Cultures = new List<Culture>();
            ERPLanguageList = new List<SelectListItem>();
            GMapLanguageList = new List<SelectListItem>();
            LangColumns = new List<SelectListItem>();
            Locals = new List<Common.Localization>();
        }

        public List<Culture> Cultures { get; set; }
        public List<SelectListItem> ERPLanguageList { get; set; }
        public List<SelectListItem> GMapLanguageList { get; set; }
        public List<SelectListItem> LangColumns { get; set; }

        public List<Common.Localization> Locals { get; set; }
        public string ERPLanguageCode { get; set; }
        public string GmapLanguageCOde { get; set; }
        public string LanguageCode { get; set; }
        public string Description { get; set; }
    }
}
