/*
 * Pairs an action flag with a list of data items for XML serialization.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace eService.Model.Service
{
    public class AddEditDelete
    {
        public string actionFlag { get; set; }
        /// <summary>
        /// Each list item is serialized as a repeated AddEditDeleteData element with no wrapping
        /// element.
        /// </summary>
        [XmlElement("AddEditDeleteData")]
        public List<AddEditDeleteData> AddEditDeleteData { get; set; }
    }
}
