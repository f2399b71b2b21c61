using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.Xml.Linq;
using System.IO;
using System.Diagnostics;
using QuavoLor.Properties;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Xml.XPath;

namespace QuavoLor
{
    public class VendorInfo
    {
        const string RESX_PREFIX = "K_";
        private Dictionary<String, String>          _VendorText     = new Dictionary<string, string>();
        private Dictionary<String, BitmapSource>    _vendorGraphics = new Dictionary<string, BitmapSource>();
        private Dictionary<String, Image>           _VendorGraphicsLegacy = new Dictionary<string, Image>();
        /// <summary>
        /// Built eagerly when the class is first touched; any resource failure in the constructor
        /// surfaces as a type initializer exception on every later call.
        /// </summary>
        private static VendorInfo singleton = new VendorInfo();

        /// <summary>
        /// Walks every embedded resource once: names ending in png become images, VendorInfo.xml
        /// supplies keyed texts, any txt becomes the licence text.
        /// </summary>
        private VendorInfo() // Constructor. Sets up the singleton instance. Reads images, VendorInfo.xml and the license text from the embedded resources and populates the lists. 
        {
            Assembly a = GetType().Assembly;
            foreach (string name in a.GetManifestResourceNames())
            {
                //Is this an image?
                if (name.EndsWith("png", false, null))
                {
                    BitmapImage image = new BitmapImage();
                    using (Stream s = a.GetManifestResourceStream(name))
                    {
                        try
                        {
                            image.BeginInit();
                            image.CacheOption = BitmapCacheOption.OnLoad;
                            image.StreamSource = s;
                            image.EndInit();

                            // The WPF decoder has read the whole stream; rewind it for Bitmap and
                            // copy the result so the image does not need the stream after the
                            // using block disposes it.
                            s.Position = 0;
                            Image legacyImage;
                            using (Image streamImage = Bitmap.FromStream(s))
                            {
                                legacyImage = new Bitmap(streamImage);
                            }

                            // Key is the second dot-separated part of the resource name,
                            // lower-cased, so a resource named "X.Splash.png" is stored as
                            // "splash". Two images whose second part matches throw on Add and
                            // abort construction.
                            _vendorGraphics.Add(name.Split('.')[1].ToLower(), image);
                            _VendorGraphicsLegacy.Add(name.Split('.')[1].ToLower(), legacyImage);
                            image = null;
                        }
                        catch(Exception ex)
                        {
                            throw new Exception("Error retrieving from Resources. " + name + "'\r\n" + ex.ToString());
                        }
                    }
                }
                //Is this our XML?
                else if(name.EndsWith("VendorInfo.xml", false, null))
                {
                    XmlDocument xDoc = new XmlDocument();
                    using (Stream s = a.GetManifestResourceStream(name))
                    {
                        try
                        {
                            xDoc.Load(s);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Error retrieving from Resources. " + name + "'\r\n" + ex.ToString());
                        }
                    }
                    // Takes every direct child of the vendor-information root; each child needs a
                    // key attribute or the Add below fails on null.
                    XmlNodeList rootnodes = xDoc.SelectNodes("child::vendor-information/child::*");

                    foreach (XmlNode n in rootnodes)
                    {
                        // The element's inner XML is the fallback text, replaced by a localised
                        // string when a text-id attribute is present.
                        string result = GetValueFromResourceFile(XElement.Parse(n.OuterXml), n.InnerXml);
                        _VendorText.Add(n.Attributes["key"].InnerText.ToLower(), result);
                    }
                }
                else if (name.EndsWith("txt", false, null))
                {
                    string text = "";
                    using (Stream s = a.GetManifestResourceStream(name))
                    { 
                        try
                        {
                            using (StreamReader sr = new StreamReader(s))
                            {
                                text = sr.ReadToEnd();
                            }
                        }
                        catch(Exception ex)
                        {
                            throw new Exception("Error retrieving from Resources. " + name + "'\r\n" + ex.ToString());
                        }
                    }
                    // Every txt resource is stored under the same "license" key, so a second txt
                    // file throws on Add.
                    _VendorText.Add("license", text);
                }
            }

        }

        /// <summary>
        /// With a text-id, the result is the resource string named with the K_ prefix, e.g. text-id
        /// "About" looks up "K_About"; a missing name keeps the given value.
        /// </summary>
        private string GetValueFromResourceFile(XElement element, string value)
        {
            try
            {
                if (element.Attribute("text-id") != null)
                {
                    string resxString = RESX_PREFIX + element.Attribute("text-id").Value;
                    value = Properties.QuavoLorRes.ResourceManager.GetString(resxString) ?? value;

                    return value;
                }
            }
            catch (Exception ex)
            {
                // A lookup failure is only traced, and the inner-XML text is kept.
                Trace.WriteLine("Localization Ex: " + ex.Message);
                return value;
            }
            return value;
        }

        /// <summary>
        ///  Returns a specified text from the VendorInfo.xml based upon the Key
        /// </summary>
        /// <param name="Key">The key return the text for. Refenernced in VendorInfo.xml</param>
        public static string GetText(string Key)
        {
            return singleton._GetText(Key);
        }

        /// <summary>
        /// Lookups are case-insensitive because stored keys and the requested key are both
        /// lower-cased; a missing key gives an empty string.
        /// </summary>
        private string _GetText(string key)
        {
            if (_VendorText.ContainsKey(key.ToLower()))
            {
                return _VendorText[key.ToLower()];
            }
            return "";
        }

        /// <summary>
        ///  Returns an image based on the Key. Referenced by the image name e.g, SplashScreen.
        /// </summary>
        /// <param name="Key">Reference the image in VendorInfo.xml e.g SplashScreen</param>
        public static BitmapSource GetImage(string Key)
        {
            if (singleton._vendorGraphics.ContainsKey(Key.ToLower()))
            {
                return singleton._vendorGraphics[Key.ToLower()];
            }
            // Missing images return an empty BitmapImage rather than null, whereas the legacy
            // lookup returns null.
            return new BitmapImage();
        }

        public static Image GetImageLegacy(string Key) 
        {
            if (singleton._VendorGraphicsLegacy.ContainsKey(Key.ToLower())) 
            {
                return singleton._VendorGraphicsLegacy[Key.ToLower()];
            }
            return null;
        }

        public static bool IsOEM
        {
            get
            {
                // Only the exact lower-case text "true" counts as OEM.
                if (singleton._GetText("IsOEM").Equals("true"))
                {
                    return true;
                }
                return false;
            }
        }
    }
}
