/*
 * Reads one XML file from the project's enbase folder, whose path is fixed at construction from
 * static ConstVars values. Each Parse or IsPureTree call opens a fresh reader that skips comments
 * and whitespace, and closes it before returning. Parse turns each item element that has
 * attributes into a Hashtable of selected attributes; IsPureTree scans for an item whose type
 * marks a specialization. Errors are shown in a message box instead of being thrown.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections;

namespace DEVS_Main_Window
{	
	class XmlParsing
	{
		// xml inform
		private string xmlFullPath;
        private XmlReaderSettings xmlsetting;
	    private XmlReader xmlreader;

        public XmlParsing(string fileName)
		{
            xmlFullPath = ConstVars.projectPath + "\\" + ConstVars.projectName + "\\" + ConstVars.pathEnbase + "\\" + fileName;
            OpenXmlFile();
		}
		
        private void OpenXmlFile()
        {
            // Only the settings are prepared here; Parse and IsPureTree each create their own
            // reader.
            xmlsetting = new XmlReaderSettings();
            xmlsetting.IgnoreComments = true;
            xmlsetting.IgnoreWhitespace = true;

            // declare xmlReader, set xmlReaderSetting
            xmlreader = null;
        }

        public Hashtable[] Parse()
        {
            // num stays one more than the number of filled tables, so the result holds one table
            // per item followed by a null slot; a file with no items gives a single null element.
            int num = 1;
            Hashtable[] table = new Hashtable[num];
            
            try
            {
                // Create xmlReader( load file, setting )
                xmlreader = XmlReader.Create(xmlFullPath, xmlsetting);

                // xmlReader.Read() to read
                while (xmlreader.Read())
                {
                    // Setting is Reading xml
                    if (xmlreader.Name == ConstVars.attrItem)
                    {
                        // End tags share the element name but have no attributes, so this fails
                        // for them and they add nothing.
                        if (xmlreader.MoveToFirstAttribute())
                        {
                            table[num - 1] = new Hashtable();

                            // node Type Attribute is "Type"
                            if (xmlreader.Name == ConstVars.attrType)
                                table[num - 1].Add(xmlreader.Name, xmlreader.Value);

                            while ( xmlreader.MoveToNextAttribute() )
                            {
                                // Attributes outside these four names are dropped, and type is
                                // kept only as the first attribute; an item whose attributes are
                                // type, name and an unlisted one yields a table with type and
                                // name.
                                if ( ( xmlreader.Name == ConstVars.attrModel ||
                                                xmlreader.Name == ConstVars.attrName ||
                                                xmlreader.Name == ConstVars.attrMember ) ||
                                                xmlreader.Name == ConstVars.attrParent )
                                    table[num - 1].Add(xmlreader.Name, xmlreader.Value);
                            }

                            // Grows the array after each table so the next item has a slot, which
                            // leaves the trailing null.
                            Array.Resize(ref table, ++num);
                        }
                    }
                }

                xmlreader.Close();
            }
            catch (Exception e)
            {
                // Tables read before the error are still returned.
                MessageBox.Show(e.Message);
                if (xmlreader != null)
                    xmlreader.Close();
            }

            return table;
        }

        // pure tree를 확인함.
        public bool IsPureTree()
        {
            // Returns false, with the file closed, at the first item whose first attribute is
            // type="specialization". A read error shows a message and still returns true.
            try
            {
                xmlreader = XmlReader.Create(xmlFullPath, xmlsetting);

                while ( xmlreader.Read() )
                {
                    if (xmlreader.Name == ConstVars.attrItem)
                    {
                        if (xmlreader.MoveToFirstAttribute())
                        {
                            // Both the attribute name and its value must match exactly, with case.
                            if (xmlreader.Name == ConstVars.attrType && xmlreader.Value == ConstVars.attrSpec)
                            {
                                xmlreader.Close();
                                return false;
                            }
                        }
                    }
                }

                xmlreader.Close();
            }

            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                if (xmlreader != null)
                    xmlreader.Close();
            }

            return true;
        }
    }
}
