/*
 * Builds a per-fixture library folder at mDir and keeps an index of fixtures in Fixtures.xml under
 * user_app_path. The registry readers fill the path fields first; getDefaultFilePath must run
 * before getDefaultMaxFile, whose fallback is built from install_root. The write methods then
 * place fixed-name files (jpg, txt, ies, max, htm, Package.xml) into mDir, and the htm and
 * Package.xml files point at the others by their full paths. Every write method except
 * writeMaxFile catches exceptions and returns the message, or an empty string on success. openXML
 * must be called before addToXML, because it creates the docXML instance that addToXML reloads and
 * appends to.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using System.Xml;
using System.IO;

using Microsoft.Win32;

using pps;

internal class ProductSelector
{
    
    #region FIELDS
    
    private readonly pps.CZentevikProductSelector ps = new pps.CZentevikProductSelector();
    /// <summary>
    /// Width and height put into the {0} and {1} placeholders of the HTML object tag by
    /// writeHTMLFile.
    /// </summary>
    private int iDropWidth;
    private int iDropHeight;

    // File names that will be used in user library
    private static string mIESName = "file.ies";
    private static string mJPGName = "file.jpg";
    private static string mMAXName = "file.max";
    private static string mTXTName = "file.txt";
    private static string mHTMName = "file.htm";
    private static string mXMLName = "Package.xml";

    // Directory of the user library on C:
    private string mDir = "";

    // paths en variables related to User library.
    private string install_root = "";
    private string user_app_path = "";
    private string default_max_file = "";
    private string default_jpeg_file = "";
    private string database_path = "";
    private string max_file_path = "";
    /// <summary>
    /// Unlike the per-fixture names above, this index file lives in user_app_path, not in mDir.
    /// </summary>
    private static string mFixtureXML = "Fixtures.xml";


    // HTML skeleton used to generate htm files in the user libraries
    private static string cHTMTemplate =
    "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\n"+
    "<!-- saved from url=(0043)http://www.lighting.zentevik.com/feature/ql/ -->\n"+
    "<HTML>\n"+
    "<HEAD>\n"+
    "    <TITLE>Zentevik Lighting</TITLE>\n"+
    "\t   <META http-equiv=content-type content=text/html;charset=iso-8859-1>\n"+
    "</HEAD>\n"+
    "<BODY style=\"MARGIN-TOP: 0pt; MARGIN-LEFT: 0pt\" bgColor=#ffffff>\n"+
    "\t <object classid=\"clsid:21E0CB95-1198-4945-A3D2-4BF804295F78\"\n"+
    "            codebase=\"http://www.autodesk.com/us/idrop/idropIndicatorSetup.exe\"\n"+
    "            width={0} height={1} align=left>\n"+
    "\t\t  <param name=\"package\" value=\"{2}\">\n"+
    "\t </object>\n"+
    "</BODY>\n"+
    "</HTML>";


     // XML skeleton used to generate Package.xml files in the user libraries
    private static string cXMLTemplate = 
    "<?xml version=\"1.0\"?>\n"+
    "<package xmlns=\"x-schema:http://www.autodesk.com/schema/idrop-schema.xdr\">\n"+
    "\t<proxy defaultsrc=\"{0}\"> \n"+
    "\t\t<caption>{1}</caption>\n"+
    "\t</proxy> \n"+
    "\t<dataset>\n"+
    "\t\t<datasrc clipformat=\"CF_IDROP.max\"> \n"+
    "\t\t\t<datafile src=\"{2}\"/>\n"+
    "\t\t\t<datafile src=\"{3}\"/> \n"+
    "\t\t</datasrc>\n"+
    "\t</dataset>\n"+
    "</package>";

    // XML skeleton used to generate Fixtures.xml in the app_folder
    private static string cFixtureXML =
    "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
    "<Fixtures>\n" +
    "</Fixtures>";


    // XMLdoc variables
    private System.Xml.XmlDocument docXML = null;
    /// <summary>
    /// Filled by openXML with the text of each fixture's first child, which is the Name element
    /// when entries come from addToXML; prev_added holds the entry count at load time.
    /// </summary>
    private readonly System.Collections.Generic.List<string> prev_names = new System.Collections.Generic.List<string>(); 
    private int prev_added = 0;
    private int new_added = 0;
    #endregion



    #region Constructur

    public ProductSelector()
    {
    }

    #endregion


    // Get paths from the Zentevik Registry keys.
    private void getDatabasePath()
    {
        RegistryKey keyPCat = null;

        try
        {
            // A missing key gives an empty path, but a missing DatabasePath value makes GetValue
            // return null, so ToString throws and the exception is rethrown.
            keyPCat = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Zentevik Lighting\PCat");
            if (keyPCat != null)
            {
                database_path = keyPCat.GetValue("DatabasePath").ToString().Trim();
            }
            else
            {
                database_path = "";
            }
        }
        catch(Exception ex)
        {
            throw ex;
        }
    }

    private void getDefaultFilePath()
    {
        RegistryKey keySetup = null;

        try
        {

            keySetup = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Zentevik Lighting\Setup");
            if (keySetup != null)
            {
                // install_root is joined by plain concatenation, so the registry value must end
                // with a backslash: "C:\App\" gives "C:\App\VIZProxy\default.jpg".
                install_root = keySetup.GetValue("InstallDir").ToString().Trim();
                
                default_jpeg_file = install_root + @"VIZProxy\default.jpg";
                default_max_file = install_root + @"VIZProxy\default.max";
            }
            else
            {
                install_root = "";
                default_max_file = "";
                default_jpeg_file = "";
            }
        }
        catch(Exception ex)
        {
            // Only the default file paths are cleared here; install_root keeps whatever it held
            // before the failed read.
            default_max_file = "";
            default_jpeg_file = "";

            throw ex;
        }
    }

    private void getDefaultMaxFile()
    {
        RegistryKey keyVIZ = null;


        try
        {
            // A missing VIZ key just gives an empty path; the install_root fallback below runs
            // only when reading the key or its value throws.
            keyVIZ = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Zentevik Lighting\VIZ");
            if (keyVIZ != null)
            {
                max_file_path = keyVIZ.GetValue("MAXFileLocation").ToString().Trim();
            }
            else
            {
                max_file_path = "";
            }
        }
        catch(Exception)
        {
            // If the registry value cannot be read then set the path manually
            if (!String.IsNullOrEmpty(install_root))
            {
                string sample = install_root + @"Luminaires\ModelMAX";
                max_file_path = sample;

                // The fallback path is kept only if the folder exists and holds at least one .max
                // file; an existing but empty ModelMAX folder still ends with an empty path.
                if (Directory.Exists(sample))
                {
                    if (Directory.GetFiles(max_file_path, "*.max").Length == 0)
                    {
                        max_file_path = "";
                    }
                }
                else
                {
                    max_file_path = "";
                }

            }
        }
    }

    //Generating user library files based on the .max, .ies and JPEG file
    private string writeJPEGFile(Bitmap pic)
    {
        try
        {
            if (pic != null)
            {
                // With no picture, the default JPEG found by getDefaultFilePath is copied instead;
                // File.Copy without overwrite fails if file.jpg already exists, and its message is
                // returned.
                pic.Save(Path.Combine(mDir, mJPGName), ImageFormat.Jpeg);
            }
            else
            {
                File.Copy(default_jpeg_file, Path.Combine(mDir, mJPGName));
            }
            return ("");
        }
        catch (Exception ex)
        {
            return (ex.Message);
        }
    }

    private string writeTXTFile(string name)
    {
        StreamWriter sw = null;
        
        try
        {
            // CreateText replaces any existing file.txt, so only the latest name is kept.
            sw = File.CreateText(Path.Combine(mDir, mTXTName));
            sw.WriteLine(name);
            sw.Close();

            return ("");
        }
        catch (Exception ex)
        {
            return(ex.Message);
        }
    }

    private string writeIESFile(string IES)
    {
        StreamWriter sw = null;

        try
        {
            // A null or empty IES string writes no file yet still reports success, while
            // Package.xml will still list file.ies.
            if (!String.IsNullOrEmpty(IES))
            {
                sw = File.CreateText(Path.Combine(mDir, mIESName));
                sw.WriteLine(IES);
                sw.Close();
            }

            return ("");
        }
        catch (Exception ex)
        {
            return (ex.Message);
        }
    }

    private string writeHTMLFile()
    {
        StreamWriter sw = null;
        Exception ex = null;
        string res = null;
        string temp = null;

        try
        {
            sw = File.CreateText(Path.Combine(mDir, mHTMName));

            // The package parameter is the full path of Package.xml in mDir, which writeXMLFile
            // writes under the same name.
            temp = Path.Combine(mDir, mXMLName);
            res = String.Format(
                cHTMTemplate,
                iDropWidth,
                iDropHeight,
                temp);

            sw.WriteLine(res);
            sw.Close();

            return ("");
        }
        catch (Exception exc)
        {
            ex = exc;
        }
        return (ex.Message);
    }

    private string writeXMLFile(String name)
    {
        StreamWriter sw = null;
        Exception ex = null;
        string mIES = null, mMAX = null, mJPG = null;
        string res = null;

        try
        {
            sw = File.CreateText(Path.Combine(mDir, mXMLName));

            mIES = Path.Combine(mDir, mIESName);
            mMAX = Path.Combine(mDir, mMAXName);
            mJPG = Path.Combine(mDir, mJPGName);

            // Placeholders: {0} is the proxy image, {1} the caption text, and {2} and {3} the .max
            // and .ies data files, all as full paths in mDir.
            res = String.Format(
                cXMLTemplate,
                mJPG,
                name,
                mMAX, mIES);

            sw.WriteLine(res);
            sw.Close();

            return ("");
        }
        catch (Exception exc)
        {
            ex = exc;
        }
        return (ex.Message);
    }

    private string writeMaxFile(string max_file, string IES, string name)
    {

        // max_file is a path without extension; ".max" is appended, so "C:\Lib\Lamp01" is copied
        // from "C:\Lib\Lamp01.max". A null max_file throws here, and exceptions from this method
        // are not caught.
        if (max_file.Trim() != "")
        {
            String tmax = max_file.Trim()+".max";
            String fname = Path.Combine(mDir, mMAXName);

            if (File.Exists(tmax))
            {
                File.Copy(tmax, fname);
            }

            // Checked separately from the copy, so a file.max already present in mDir is processed
            // even when the source .max is missing.
            if (File.Exists(fname))
            {
                // The copied file is handed to HackFile, and alterIESData is called with the
                // fixture name plus ".ies" and the IES text; the path is deleted before hf.close
                // is called.
                HackFile hf = new HackFile(fname);
                hf.alterIESData(name + ".ies", IES);
                File.Delete(fname);
                hf.close();
            }
            Console.WriteLine("New Armatuur: " + max_file + " to " + fname);
        }
        else
        {
            Console.WriteLine("New Armatuur: zonder MAX-file");
        }
        return ("");
    }

    private void openXML()
    {
        string sPath, mFile;
        // The index path comes from user_app_path, which must be set before this call, or the file
        // is looked for relative to the working directory.
        sPath = user_app_path;

        mFile = Path.Combine(sPath, mFixtureXML);

        // Initiate XML doc
        docXML = new XmlDocument();
        docXML.XmlResolver = null;

        // Load or create xml file
        if (File.Exists(mFile))
        {
            docXML.Load(mFile);
            XmlNodeList nodeList;

            // Get the Documentnode
            nodeList = docXML.DocumentElement.ChildNodes;
            // Counts every child node of the root, including comments, and each child must have a
            // first child, or FirstChild.InnerText throws.
            prev_added = nodeList.Count;

            // Walk through the nodes of the XML file
            foreach (XmlNode node in nodeList)
            {
                // Fill the List
                prev_names.Add(node.FirstChild.InnerText);
            }
        }
        else
        {
            StreamWriter sw = null;
            Exception ex = null;

            try
            {
                // A new index holds only an empty Fixtures root; prev_added and prev_names keep
                // their previous values in this branch.
                sw = File.CreateText(Path.Combine(user_app_path, mFixtureXML));
                sw.WriteLine(cFixtureXML);
                sw.Close();
            }
            catch (Exception exc)
            {
                ex = exc;
                throw ex;
            }

        }
    }

    private void addToXML(string name, Guid id, DateTime date, bool def)
    {
        string sPath;
        sPath = user_app_path;

        // If the index file is missing, nothing is added and no error is reported.
        if (File.Exists(Path.Combine(sPath, mFixtureXML)))
        {
            // Load xml file
            docXML.Load(Path.Combine(sPath, mFixtureXML));

            // Get the document root
            XmlElement root = docXML.DocumentElement;

            // Create a new NODE (uhum 'n', not '|')
            XmlElement xeElem1 = docXML.CreateElement("Fixture");
            // The new Fixture is now the root's last child, and each element appended to it
            // becomes its LastChild, so each text node below lands in the element just created:
            // <Fixture><Name/><GUID/><Date/><Default/></Fixture>.
            root.AppendChild(xeElem1);

            // Get the Documentnode
            XmlElement nodeList = docXML.DocumentElement;

            // Add name node
            XmlElement nodeName = docXML.CreateElement("Name");
            XmlText textName = docXML.CreateTextNode(name);
            nodeList.LastChild.AppendChild(nodeName);
            nodeList.LastChild.LastChild.AppendChild(textName);

            // Add GUID node
            XmlElement nodeGUID = docXML.CreateElement("GUID");
            XmlText textGUID = docXML.CreateTextNode(id.ToString());
            nodeList.LastChild.AppendChild(nodeGUID);
            nodeList.LastChild.LastChild.AppendChild(textGUID);

            // Add date node
            XmlElement nodeDate = docXML.CreateElement("Date");
            // Stored as file time: 100-nanosecond ticks since 1601-01-01 UTC, so one second after
            // that instant is written as "10000000".
            long dtfl = date.ToFileTimeUtc();
            XmlText textDate = docXML.CreateTextNode(dtfl.ToString());
            nodeList.LastChild.AppendChild(nodeDate);
            nodeList.LastChild.LastChild.AppendChild(textDate);

            // Add default node
            XmlElement nodeDef = docXML.CreateElement("Default");
            bool isdef = def;
            // Boolean.ToString writes "True" or "False".
            XmlText textDef = docXML.CreateTextNode(isdef.ToString());
            nodeList.LastChild.AppendChild(nodeDef);
            nodeList.LastChild.LastChild.AppendChild(textDef);

            // Save the text xml file
            docXML.Save(Path.Combine(sPath, mFixtureXML));
        }
    }
}
