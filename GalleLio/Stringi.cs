/*
 * Offers string helpers. UsunPolskie maps Polish diacritic letters to plain ASCII. Two converters
 * translate between DataSet-style XML and a flat ROWDATA format, where each record is one ROW
 * element with one attribute per column. ConvertDataSetToRowData reads the XML with XmlTextReader
 * and builds the ROWDATA text as it goes. ConvertRowDataToDataSet parses ROWDATA by string
 * searches and writes one element per row, with a child element per attribute. When anything
 * inside their try blocks throws, both pass the exception to OknoKomunikatu.Wyswietl and return an
 * empty string.
 */
using System;

namespace GalleLio
{
    /// <summary>
    /// metody rozszerzające możliwości operowania na std String
    /// </summary>
    public class Stringi
    {
        /// <summary>
        /// Usuniecie polskich znaków diakrytycznych
        /// </summary>
        /// <param name="tekst">tekst do przetworzenia</param>
        /// <returns>Tekst bez znaków diakrytycznych</returns>
        public static string UsunPolskie(string tekst)
        {
            // Nine upper- and lower-case pairs are replaced one character at a time, and Ż and Ź
            // both become Z. All other characters pass through unchanged.
            return tekst.Replace('Ą', 'A').Replace('ą', 'a').Replace('Ć', 'C').Replace('ć', 'c').
    Replace('Ę', 'E').Replace('ę', 'e').Replace('Ł', 'L').Replace('ł', 'l').
    Replace('Ń', 'N').Replace('ń', 'n').Replace('Ó', 'O').Replace('ó', 'o').
    Replace('Ś', 'S').Replace('ś', 's').Replace('Ż', 'Z').Replace('ż', 'z').
    Replace('Ź', 'Z').Replace('ź', 'z');
        }
        #region constructor
        /// <summary>
        /// prywatny konstruktor
        /// </summary>
        private Stringi() { }
        #endregion //constructor

        #region konwersja xml

        /// <summary>
        /// Konwertuj DataSet-owy Xml do ROWDATA w postaci stringa
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static string ConvertDataSetToRowData(string xml, string tableName)
        {
            int begpos = -1;
            int endpos = -1;
            string tableshema = "";
            string rowdata = "";
            bool inTag = true;

            //pobranie nazwy tablicy z DataSetu Xml
            begpos = xml.IndexOf("<");
            // The root element name is the text between the first '<' and the space before the
            // first "xmlns". Example: for a root named Dane, '<' is at 0 and xmlns at 6, so
            // Substring(1, 6 - 0 - 2 = 4) gives "Dane".
            endpos = xml.IndexOf("xmlns");

            // Without a '<' or an xmlns attribute there is no root name, so the input is rejected
            // with an empty string.
            if (begpos > -1 && endpos > -1)
                tableshema = xml.Substring(begpos + 1, endpos - begpos - 2);
            else
                return string.Empty;
            //konwersja
            try
            {
                System.Xml.NameTable nt = new System.Xml.NameTable();
                System.Xml.XmlNamespaceManager nsmgr = new System.Xml.XmlNamespaceManager(nt);

                // The parser context's default namespace is built from the root name.
                nsmgr.AddNamespace(string.Empty, "http://tempuri.org/" + tableshema + ".xsd");
                System.Xml.XmlParserContext context = new System.Xml.XmlParserContext(null, nsmgr, null, System.Xml.XmlSpace.None);
                System.Xml.XmlTextReader tr = new System.Xml.XmlTextReader(xml, System.Xml.XmlNodeType.Document, context);
                // With no resolver, external entities and DTDs are not fetched.
                tr.XmlResolver = null;
                
                rowdata = "<ROWDATA>";
                while (tr.Read())
                {
                    switch (tr.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            // The root element produces no output and clears inTag.
                            if (tr.Name == tableshema)
                                inTag = false;
                            else
                            {
                                // A trailing '=' means the previous column element had no Text
                                // node. Its value is filled with an empty quoted string before
                                // anything new is appended.
                                if (rowdata.Substring(rowdata.Length - 1, 1) == "=") //wartość pustego tagu
                                    rowdata = rowdata + "\"\" ";                     //wypelnienie pustym "" ""

                                if (tr.Name == tableName)
                                {
                                    // Each new row first closes the previous ROW with "/>", except
                                    // the first row.
                                    if(rowdata != "<ROWDATA>")
                                        rowdata += "/>";

                                    rowdata = rowdata + "<ROW ";
                                    inTag = false;
                                }
                                else
                                {
                                    // Every non-row element becomes an attribute name. Its value
                                    // comes from the next Text node. Values are escaped for use
                                    // in an attribute.
                                    rowdata = rowdata + tr.Name + "=";
                                    inTag = true;
                                }
                            }
                            break;
                        case System.Xml.XmlNodeType.Text:
                            // Text is written only after a column name, so text met while inTag is
                            // false is dropped. Whitespace between elements arrives as its own
                            // node type and is ignored.
                            if (inTag)
                                rowdata = rowdata + "\"" + System.Security.SecurityElement.Escape(tr.Value) + "\" ";
                            break;
                    }
                }

                // Finishes the text: fills a final empty column, closes the last ROW, then closes
                // the wrapper. Example: with tableName Osoba, one Osoba row holding Imie with text
                // Jan and an empty Wiek gives ROWDATA containing ROW Imie="Jan" Wiek="" /.
                if (rowdata.Substring(rowdata.Length - 1, 1) == "=") //wartość pustego tagu
                    rowdata = rowdata + "\"\" ";                     //wypelnienie pustym "" ""
                if (rowdata != "<ROWDATA>")
                    rowdata += "/>";
                rowdata += "</ROWDATA>";


            }
            catch (Exception exp)
            {
                // Any reader or string error ends here, and the caller sees only the empty string.
                GalleLio.Windows.Forms.OknoKomunikatu.Wyswietl("Błąd podczas conversji xml ", exp);
                return string.Empty;
            }
            return rowdata;
        }


        /// <summary>
        /// Konwertuj XML z postaci ROWDATA na XSD/DataSet stringa
        /// </summary>
        /// <param name="tableName">Nazwa tablicy dostepna w XSD</param>
        /// <param name="xml">XML w postaki ROWDATA</param>
        /// <returns>XML w postaci XSD</returns>
        public static string ConvertRowDataToDataSet(string xml, string tableName)
        {
            string dataset = "";
            int begpos = -1;
            int endpos = -2;
            string rowdata = "";
            string colname = "";

            // Empty input returns an empty string before any parsing.
            if (xml.Length <= 0)
                return string.Empty;

            try
            {
                begpos = xml.IndexOf("<ROWDATA>");
                endpos = xml.IndexOf("</ROWDATA>");
                // Keeps only the text between the wrapper tags; 9 is the length of the opening
                // tag.
                xml = xml.Substring(begpos + 9, endpos - begpos - 9);


                begpos = xml.IndexOf("<ROW");
                // Each pass emits one record element named tableName and consumes one ROW from
                // xml.
                while (begpos > -1) //jesli znaleziono ROW
                {
                    dataset = dataset + "<" + tableName + ">\r\n";
                    // Finds the next ROW. If there is one, rowdata is the attribute text up to it
                    // and xml is cut to start just before it. Otherwise the rest of xml is the
                    // last row and xml is emptied.
                    endpos = xml.IndexOf("<ROW", begpos + 4);

                    if (endpos > begpos)
                    {
                        rowdata = xml.Substring(begpos + 4, endpos - begpos - 4);
                        xml = xml.Substring(begpos + rowdata.Length + 3);
                    }
                    else if (begpos > -1)
                    {
                        rowdata = xml;
                        xml = string.Empty;
                    }

                    // Attributes are read one at a time. The column name lies between the first
                    // space and the first '=', and the value between the next pair of double
                    // quotes; rowdata is then cut after the closing quote. Example: ' Imie="Jan"
                    // Wiek="" /' yields Imie with Jan, then Wiek with an empty value, and then no
                    // '=' remains.
                    begpos = rowdata.IndexOf("=");
                    while (begpos > 0)
                    {
                        endpos = rowdata.IndexOf(" ");
                        if (begpos > endpos)
                        {
                            colname = rowdata.Substring(endpos + 1, begpos - endpos - 1);
                            dataset = dataset + "<" + colname + ">";

                            begpos = rowdata.IndexOf("\"");
                            endpos = rowdata.IndexOf("\"", begpos + 1);
                            if (endpos > begpos)
                            {
                                // Values are copied as written, so entities produced by escaping
                                // stay escaped, which is also valid element content.
                                dataset += rowdata.Substring(begpos + 1, endpos - begpos - 1);
                                dataset = dataset + "</" + colname + ">\r\n";
                                rowdata = rowdata.Substring(endpos + 1);
                            }
                        }
                        begpos = rowdata.IndexOf("=");
                    }
                    begpos = xml.IndexOf("<ROW");
                    // Closes the record after all its attributes; the loop ends when xml holds no
                    // further ROW.
                    dataset = dataset + "</" + tableName + ">\r\n";
                }
            }
            catch (Exception exp)
            {
                // Errors return an empty string, and records already built are discarded.
                GalleLio.Windows.Forms.OknoKomunikatu.Wyswietl("Błąd podczas conversji xml ", exp);
                return string.Empty;
            }
            return dataset;

        } 

        #endregion //konwersja xml

    }
}
