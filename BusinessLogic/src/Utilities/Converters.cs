/*
 * Converts XmlNode results from the service into XDocuments, and flattens rowset XML into a
 * DataTable. CreateDataTableItems reads each row element in the "#RowsetSchema" namespace, adds a
 * string column the first time an attribute name appears, and puts each attribute value in its
 * column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace BusinessLogic.Utilities
{
    public static class Converters
    {
        public static XDocument GetXDocument(XmlNode node)
        {
            // A null node returns null instead of throwing, and GetXDocument's callers receive
            // that null.
            if (node == null)
            {
                return null;
            }

            XDocument document = XDocument.Load(new XmlNodeReader(node));
            return document;
        }

        public static DataTable CreateDataTableItems(XDocument itemsDocument)
        {
            XNamespace xmlNamespace = "#RowsetSchema";
            var rowNodes = from rowNode in itemsDocument.Descendants(xmlNamespace + "row")
                           select rowNode;
            List<XElement> nodes = rowNodes.ToList();
            DataTable table = new DataTable();
            foreach (var node in nodes)
            {
                DataRow row = null;
                // A row element without attributes adds no DataRow.
                if (node.HasAttributes)
                {
                    XAttribute attr = node.FirstAttribute;
                    row = table.NewRow();
                    // Columns grow as new names appear, so earlier rows get DBNull in later
                    // columns; for example, rows {ows_ID} then {ows_ID, ows_Title} give two
                    // columns, and the first row's Title is DBNull.
                    if (!table.Columns.Contains(attr.Name.ToString()))
                    {
                        table.Columns.Add(attr.Name.ToString());
                    }
                    row.SetField<string>(attr.Name.ToString(), attr.Value);
                    attr = attr.NextAttribute;
                    while (attr != null)
                    {
                        if (!table.Columns.Contains(attr.Name.ToString()))
                        {
                            table.Columns.Add(attr.Name.ToString());
                        }
                        row.SetField<string>(attr.Name.ToString(), attr.Value);
                        attr = attr.NextAttribute;
                    }
                }
                if (row != null)
                {
                    table.Rows.Add(row);
                }

            }
            return table;
        }
    }
}
