/*
 * Loads UI resources by name from fixed folders under the platform resources root and turns them
 * into strings, BitmapImages or WPF Grids. Text lookups try the AES-encrypted .lanveno_xml_c kind
 * through XMLC first, then zipped .lanveno_*_c archives read by ReadTextFromZip, then plain files.
 * Textures follow the same zipped-then-plain order. CreateGridFromXamlResource parses any text it
 * finds as XAML and otherwise falls back to compiled .lanveno_xaml_b BAML, loaded through WPF's
 * non-public XamlReader.LoadBaml. Misses go through ForceError, which passes the message to
 * DalvaLio.LANVENO_UI.ShowMessage; some paths then return null and others throw, so each caller
 * must check which.
 */
using DalvaLio.Controls;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using System.Xml;

namespace PlatformServices
{
    public static class LANVENO
    {
        static Grid LoadGridFromBamlByteArray(byte[] bamlBytes)
        {
            try
            {
                using (var stream = new MemoryStream(bamlBytes))
                {
                    return (Grid)XamlReader.Load(new System.Windows.Baml2006.Baml2006Reader(stream));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error loading BAML byte array: " + ex.Message);
            }
        }

        /// <summary>
        /// Looks for "&lt;name&gt;.lanveno_xaml_b" in four folders and loads it as compiled BAML. The
        /// root must be a Grid, or the cast throws.
        /// </summary>
        internal static Grid CreateGridFromBamlResource(string bamlresourcename)
        {
            // The suffix is appended to the bare name, so callers pass the name without an
            // extension; for example, lanveno_logo gives lanveno_logo.lanveno_xaml_b.
            string filename = bamlresourcename + ".lanveno_xaml_b";
            string filepath = null;

            // All four checks run, so the last folder that holds the file wins. The order of
            // preference is assets, then assets\layout, then lanveno, then lanveno\layout.
            try
            {
                if (File.Exists(@"c:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\layout\" + filename))
                {
                    filepath = @"c:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\layout\" + filename;
                }
                
                if (File.Exists(@"c:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + filename))
                {
                    filepath = @"c:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + filename;
                }
                
                if (File.Exists(@"c:\RENVIMEX\PLATFORM\profiler-lanveno\resources\assets\layout\" + filename))
                {
                    filepath = @"c:\RENVIMEX\PLATFORM\profiler-lanveno\resources\assets\layout\" + filename;
                }

                if (File.Exists(@"c:\RENVIMEX\PLATFORM\profiler-lanveno\resources\assets\" + filename))
                {
                    filepath = @"c:\RENVIMEX\PLATFORM\profiler-lanveno\resources\assets\" + filename;
                }

                if (filepath == null) 
                {
                    throw new FileNotFoundException("Resource \"" + filename + "\" \"" + bamlresourcename + "\" not found.");
                }

                using (FileStream stream = new FileStream(filepath, FileMode.Open, FileAccess.Read))
                {
                    // LoadBaml(Stream, ParserContext, object, bool) is non-public, so it is found
                    // by reflection in the assembly that defines Window. If no method has that
                    // signature, the lookup yields null and the else branch throws.
                    MethodInfo internalLoadBamlMethod = typeof(System.Windows.Window).Assembly.GetType("System.Windows.Markup.XamlReader").GetMethod("LoadBaml",BindingFlags.NonPublic | BindingFlags.Static,null,new[] { typeof(Stream), typeof(ParserContext), typeof(object), typeof(bool) },null);

                    if (internalLoadBamlMethod != null)
                    {
                        ParserContext pc = new ParserContext();
                        // The pack application base URI lets relative URIs inside the BAML resolve
                        // against the application package.
                        pc.BaseUri = new Uri("pack://application:,,,/");
                        // The stream has to stay open during Invoke, and the using block closes it
                        // only after the Grid is built. A root that is not a Grid fails the cast.
                        return (Grid)internalLoadBamlMethod.Invoke(null, new object[] {stream, pc, null, false});
                    }
                    else
                    {
                        throw new Exception("Could not find the LoadBaml method.");
                    }
                }         
            }
            catch (Exception ex)
            {
                // Every error, including the FileNotFoundException above, leaves here as a plain
                // Exception that keeps only the message. Callers therefore cannot catch it by its
                // original type.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Parses a XAML string whose root must be a Grid. Any other root throws
        /// InvalidCastException, and malformed markup throws from XamlReader.Load.
        /// </summary>
        static Grid CreateGridFromString(string xamlString)
        {
            using (var stringReader = new StringReader(xamlString))
            {
                using (var xmlReader = XmlReader.Create(stringReader))
                {
                    return (Grid)XamlReader.Load(xmlReader);
                }
            }
        }

        /// <summary>
        /// Public counterpart of CreateGridFromString, with the same parsing and the same Grid-root
        /// rule.
        /// </summary>
        public static Grid GenerateGridFromMarkup(string xamlString)
        {
            using (StringReader stringReader = new StringReader(xamlString))
            {
                using (XmlReader xmlReader = XmlReader.Create(stringReader))
                {
                    return (Grid)XamlReader.Load(xmlReader);
                }
            }
        }

        public static Grid CreateGridFromXamlResource(string FileName)
        {
            // showWarning is false here, so a text miss does not raise a warning before the BAML
            // fallback has been tried.
            string str = ReadTextResource(FileName, false);
            Grid gr;
            
            // Null means no text resource was found, and an empty file is treated the same way, so
            // both go to the BAML lookup. For example, lanveno_logo with no text file is looked up
            // as lanveno_logo.lanveno_xaml_b.
            if ((str == null) | (str == ""))
            {
                try
                {
                    // Any BAML failure gives a warning box and an empty Grid instead of an
                    // exception. A missing resource therefore shows as a blank panel. Markup that
                    // parses badly in CreateGridFromString still throws.
                    gr = CreateGridFromBamlResource(FileName);
                } catch
                {
                    ForceError("Failed to load resource: " + FileName);
                    gr = new Grid();
                }
            }
            else
            {   
                return CreateGridFromString(str);
            }

            return gr;
        }

        /// <summary>
        /// Groups the lookup and decryption of .lanveno_xml_c files with XML re-indenting.
        /// </summary>
        public static class XMLC
        {
            /// <summary>
            /// Same search as the BAML loader, for "&lt;name&gt;.lanveno_xml_c". Later checks overwrite
            /// earlier ones, so the assets root has the highest priority. Throws
            /// FileNotFoundException when no folder holds the file.
            /// </summary>
            internal static string DecompileXmlCResource(string resourcename)
            {
                string actualResourcePath = null;

                if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\layout\" + resourcename + ".lanveno_xml_c"))
                {
                    actualResourcePath = @"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\layout\" + resourcename + ".lanveno_xml_c";
                }

                if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + resourcename + ".lanveno_xml_c"))
                {
                    actualResourcePath = @"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + resourcename + ".lanveno_xml_c";
                }

                if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\assets\layout\" + resourcename + ".lanveno_xml_c"))
                {
                    actualResourcePath = @"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\assets\layout\" + resourcename + ".lanveno_xml_c";
                }

                if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\assets\" + resourcename + ".lanveno_xml_c"))
                {
                    actualResourcePath = @"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\assets\" + resourcename + ".lanveno_xml_c";
                }

                if (actualResourcePath == null) { throw new FileNotFoundException("File " + resourcename + ".lanveno_xml_c not found!"); }
                // The whole file is read into memory and decrypted as one stream. Decryption
                // errors propagate to the caller.
                return DecompileXmlC(File.ReadAllBytes(actualResourcePath));
            }

            internal static string DecompileXmlC(byte[] xml_c)
            {
                // GenerateKey(32) supplies a 32-byte key, which selects AES-256, and
                // GenerateKey(16) supplies the 16-byte IV that the AES block size requires.
                return DecryptBytesToString_Aes(xml_c, GenerateKey(32), GenerateKey(16));
            }

            static string DecryptBytesToString_Aes(byte[] cipherText, byte[] key, byte[] iv)
            {
                // An empty file also throws ArgumentNullException here. ReadTextResource swallows
                // that exception and moves on to the other kinds.
                if (cipherText == null || cipherText.Length <= 0)
                {
                    throw new ArgumentNullException("cipherText");
                }

                if (key == null || key.Length <= 0)
                {
                    throw new ArgumentNullException("key");
                }

                if (iv == null || iv.Length <= 0)
                {
                    throw new ArgumentNullException("IV");
                }

                string plaintext = null;

                // Aes.Create defaults to CBC mode with PKCS7 padding, so the ciphertext must match
                // that setup. A wrong key or bad padding throws CryptographicException while the
                // stream is being read.
                using (var aesAlg = System.Security.Cryptography.Aes.Create())
                {
                    aesAlg.Key = key;
                    aesAlg.IV = iv;

                    var decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                    using (var msDecrypt = new MemoryStream(cipherText))
                    {
                        using (var csDecrypt = new System.Security.Cryptography.CryptoStream(msDecrypt, decryptor, System.Security.Cryptography.CryptoStreamMode.Read))
                        {
                            using (var srDecrypt = new StreamReader(csDecrypt))
                            {
                                // StreamReader honours a byte order mark if there is one and
                                // otherwise decodes the plaintext as UTF-8.
                                plaintext = srDecrypt.ReadToEnd();
                            }
                        }
                    }
                }

                return plaintext;
            }

            /// <summary>
            /// Returns a fixed array for lengths 16 and 32, the only sizes the XMLC routine
            /// requests. In both cases the first allocation is replaced.
            /// </summary>
            static byte[] GenerateKey(int length)
            {
                var key = new byte[length];

                if (length == 16)
                {
                    key = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                }

                if (length == 32)
                {
                    key = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                }
                
                return key;
            }

            static string FormatXmlFile(string filePath)
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(filePath); 

                    XmlWriterSettings settings = new XmlWriterSettings
                    {
                        Indent = true,
                        IndentChars = "    "
                    };

                    StringWriter formattedXmlString = new StringWriter();

                    using (XmlWriter writer = XmlWriter.Create(formattedXmlString, settings))
                    {
                        doc.Save(writer);
                    }

                    return formattedXmlString.ToString();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error formatting XML: " + ex.Message);
                    return null;
                }
            }

            /// <summary>
            /// Re-indents an XML string with four spaces and no XML declaration, and malformed
            /// input throws XmlException from LoadXml. For example, &lt;a&gt;&lt;b/&gt;&lt;/a&gt;
            /// comes out as &lt;a&gt;, then &lt;b /&gt; indented on its own line, then &lt;/a&gt;.
            /// </summary>
            public static string FormatXml(string xmlString)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlString);

                XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = true,
                    Encoding = System.Text.Encoding.UTF8,
                    OmitXmlDeclaration = true,
                    IndentChars = "    "
                };

                StringWriter stringWriter = new StringWriter();
                using (XmlWriter writer = XmlWriter.Create(stringWriter, settings))
                {
                    doc.WriteTo(writer);
                }

                return stringWriter.ToString();
            }
        }
        
        /// <summary>
        /// Lookup order: encrypted .lanveno_xml_c, then zipped .lanveno_xaml_c or .lanveno_css_c, then plain
        /// .lanveno_xaml or .lanveno_css. The first match wins. Within each kind, lanveno\ is tried before
        /// layout\ or styles\.
        /// </summary>
        public static string ReadTextResource(string FileName, bool showWarning = true)
        {
            try
            {
                // The empty catch turns every XMLC failure (missing file, empty file or failed
                // decryption) into a fall-through to the zipped and plain kinds below.
                return XMLC.DecompileXmlCResource(FileName);
            }
            catch { }
            
            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + FileName + ".lanveno_xaml_c"))
            {
                // If the archive has no main.xaml, ReadTextFromZip shows its own warning and
                // returns null. That null is returned here without trying the later kinds.
                return ReadTextFromZip(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + FileName + ".lanveno_xaml_c", "main.xaml");
            }

            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + FileName + ".lanveno_css_c"))
            {
                return ReadTextFromZip(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + FileName + ".lanveno_css_c", "main.css");
            }

            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\layout\" + FileName + ".lanveno_xaml_c"))
            {
                return ReadTextFromZip(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\layout\" + FileName + ".lanveno_xaml_c", "main.xaml");
            }

            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\styles\" + FileName + ".lanveno_css_c"))
            {
                return ReadTextFromZip(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\styles\" + FileName + ".lanveno_css_c", "main.css");
            }

            // Plain files are tried only after no zipped form was found in either folder.
            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + FileName + ".lanveno_xaml"))
            {
                return File.ReadAllText(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + FileName + ".lanveno_xaml");
            }

            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + FileName + ".lanveno_css"))
            {
                return File.ReadAllText(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + FileName + ".lanveno_css");
            }

            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\layout\" + FileName + ".lanveno_xaml"))
            {
                return File.ReadAllText(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\layout\" + FileName + ".lanveno_xaml");
            }

            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\styles\" + FileName + ".lanveno_css"))
            {
                return File.ReadAllText(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\styles\" + FileName + ".lanveno_css");
            }

            // When nothing is found, a warning box is shown (unless showWarning is false) and null
            // is returned instead of throwing. Callers must handle null.
            if (showWarning)
            {
                ForceError("Failed to load resource: " + FileName);
            }
            return null;
        }

        public static BitmapImage ReadTextureResource(string FileName)
        {
            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + FileName + ".lanveno_tex_c"))
            {
                return CreateBitmapImageFromZip(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + FileName + ".lanveno_tex_c", "main.png");
            }

            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\images\" + FileName + ".lanveno_tex_c"))
            {
                return CreateBitmapImageFromZip(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\images\" + FileName + ".lanveno_tex_c", "main.png");
            }

            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\images\ui\" + FileName + ".lanveno_tex_c"))
            {
                return CreateBitmapImageFromZip(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\images\ui\" + FileName + ".lanveno_tex_c", "main.png");
            }

            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + FileName + ".lanveno_tex"))
            {
                // A plain .lanveno_tex is handed to BitmapImage by absolute file URI. The extension
                // does not matter to the decoder.
                return new BitmapImage(new Uri(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\" + FileName + ".lanveno_tex"));
            }

            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\images\" + FileName + ".lanveno_tex"))
            {
                return new BitmapImage(new Uri(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\images\" + FileName + ".lanveno_tex"));
            }

            if (File.Exists(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\images\ui\" + FileName + ".lanveno_tex"))
            {
                return new BitmapImage(new Uri(@"C:\RENVIMEX\PLATFORM\profiler-lanveno\resources\lanveno\images\ui\" + FileName + ".lanveno_tex"));
            }

            ForceError("Failed to load resource: " + FileName);
            return null;
        }

        /// <summary>
        /// ZipFile.OpenRead throws if the file is missing or is not a ZIP, and those exceptions are
        /// not caught here. A missing entry shows a warning and returns null rather than throwing.
        /// </summary>
        internal static string ReadTextFromZip(string zipFilePath, string fileNameInZip)
        {
            using (ZipArchive archive = ZipFile.OpenRead(zipFilePath))
            {
                ZipArchiveEntry entry = archive.GetEntry(fileNameInZip);
                
                if (entry != null)
                {
                    using (StreamReader reader = new StreamReader(entry.Open()))
                    {
                        return reader.ReadToEnd();
                    }
                }
                else
                {
                    ForceError("BAD_FILE_OR_INCORRECT_FORMAT");
                    return null;
                }
            }
        }

        /// <summary>
        /// Unlike ReadTextFromZip, this method throws when the entry is missing.
        /// </summary>
        internal static BitmapImage CreateBitmapImageFromZip(string zipFilePath, string pngFileNameInZip)
        {
            using (var archive = ZipFile.OpenRead(zipFilePath))
            {
                var entry = archive.GetEntry(pngFileNameInZip);
                
                if (entry != null)
                {
                    using (var entryStream = new MemoryStream())
                    using (var stream = entry.Open())
                    {
                        // The entry is copied into a MemoryStream and rewound so the decoder reads
                        // from the start of a stream that does not depend on the archive.
                        // CacheOption OnLoad makes EndInit decode the whole image, so the bitmap
                        // stays usable after both streams are disposed on return.
                        stream.CopyTo(entryStream);
                        entryStream.Seek(0, SeekOrigin.Begin);

                        BitmapImage bitmapImage = new BitmapImage();
                        bitmapImage.BeginInit();
                        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                        bitmapImage.StreamSource = entryStream;
                        bitmapImage.EndInit();

                        return bitmapImage;
                    }
                }
                else
                {
                    throw new FileNotFoundException($"The file '{pngFileNameInZip}' was not found in the ZIP archive.");
                }
            }
        }

        /// <summary>
        /// A null message becomes an empty string before it is passed to ShowMessage.
        /// </summary>
        static void ForceError(string message)
        {
            DalvaLio.LANVENO_UI.ShowMessage("LANVENO - Warning", message ?? "");
        }
    }
}
