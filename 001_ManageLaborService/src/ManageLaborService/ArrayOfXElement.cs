namespace ManageLaborService {
    /// <remarks/>
    [System.Xml.Serialization.XmlSchemaProviderAttribute(null, IsAny=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil-lib", "2.0.3.0")]
    public class ArrayOfXElement : System.Xml.Serialization.IXmlSerializable {
        private System.Collections.Generic.List<System.Xml.Linq.XElement> nodesList = new System.Collections.Generic.List<System.Xml.Linq.XElement>();
        /// <remarks/>
        public virtual System.Collections.Generic.List<System.Xml.Linq.XElement> Nodes {
            get {
                return this.nodesList;
            }
        }

        #region IXmlSerializable Members
        /// <remarks/>

        public virtual System.Xml.Schema.XmlSchema GetSchema() {
            throw new System.NotImplementedException();
        }

        /// <remarks/>
        public virtual void WriteXml(System.Xml.XmlWriter writer) {
            System.Collections.Generic.List<System.Xml.Linq.XElement>.Enumerator enumerator = this.nodesList.GetEnumerator();
            while (enumerator.MoveNext()) {
                ((System.Xml.Serialization.IXmlSerializable)(enumerator.Current)).WriteXml(writer);
            }
        }

        /// <remarks/>
        public virtual void ReadXml(System.Xml.XmlReader reader) {
            while ((reader.NodeType != System.Xml.XmlNodeType.EndElement)) {
                if ((reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    System.Xml.Linq.XElement node = new System.Xml.Linq.XElement((System.Xml.Linq.XName)"default");
                    ((System.Xml.Serialization.IXmlSerializable)(node)).ReadXml(reader);
                    this.Nodes.Add(node);
                }
                else {
                    reader.Skip();
                }
            }
        }
        #endregion
    }
}
