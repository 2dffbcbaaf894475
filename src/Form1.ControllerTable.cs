/*
 * Backs part of the main window: one method checks a web folder listing for newer downloads, one
 * fills the controller-type name table, and the rest handle menu clicks and control events. The
 * two lookup methods download a page, pick file names out of its href attributes with the same
 * regular expression, and return a number parsed from those names, or 0 if the page can't be
 * fetched or nothing qualifies. The two persisted menu toggles rewrite a single key in APITOOL.cfg
 * and leave every other line as it was. The per-port handlers work through the alreNia1 to
 * alreNia4 objects, and several of them can relaunch the program so a change shows up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Net;
using System.Drawing.Drawing2D;
using System.Globalization;


namespace ZALRANIX
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns the highest number found in GPA link names on the page at url, or 0 if the
        /// request fails or no link yields a positive number, so a caller can't tell a failure from
        /// an empty listing. The number is the text between the first and second '.' after the '=',
        /// so href="GPA.12.bin" gives 12.
        /// </summary>
        int getGPAfilesFromFolderL(string url)
        {

         // No timeout is set here, so GetResponse blocks the calling (UI) thread until the request
         // completes or fails.
         WebRequest request = WebRequest.Create(url);

            Stream stream = null;
      
            try
            {
    Console.WriteLine(url);
                stream = ((HttpWebResponse)request.GetResponse()).GetResponseStream();
            }
            catch (Exception ex)
            {
                // Any failure to connect or get a response ends here with a message box and the
                // same 0 used for "nothing found".
                MessageBox.Show("Having troubles retrieving URL, please try again later");
                return 0;
            }

            // The reader is not closed itself; only the underlying stream is closed on the next
            // line.
            string srcString = new StreamReader(stream).ReadToEnd();
            stream.Close();

            // Group 1 captures either the quoted value without its quotes or the unquoted run up
            // to whitespace; group 0 is the whole match including "href".
            Regex regex = new Regex("href\\s*=\\s*(?:\"(?<1>[^\"]*)\"|(?<1>\\S+))", RegexOptions.IgnoreCase);
            Match match;

            int highestVersion = 0;

            for (match = regex.Match(srcString); match.Success; match = match.NextMatch())
            {
                // Each match has two groups, and both are visited.
                foreach (Group group in match.Groups)
                {
                  
                    // Only group 0 normally passes this test, because group 1 holds just the
                    // value. The comparison is case-sensitive and needs '=' directly after "href",
                    // so HREF="..." or href = "..." is matched by the regex but skipped here.
                    if (group.ToString().Split('=')[0] == "href")
                    {
                        Console.WriteLine(group.ToString().Split('=')[1]);

                        // In group 0 the value starts after href=, so a GPA in the value is always
                        // at an index greater than 0. A value containing '=' is cut at that '=' by
                        // the Split below.
                        if (group.ToString().IndexOf("GPA") > 0)
                        {

                          int version = 0;
                            // A value that contains GPA needs at least one '.' after the '=', or
                            // indexing [1] throws. If TryParse fails, version is set to 0 and
                            // cannot beat highestVersion.
                            int.TryParse(group.ToString().Split('=')[1].Split('.')[1], out version);
                            // Keeping the strict maximum means duplicate links with the same
                            // number change nothing. Any number 0 or below never replaces the
                            // starting 0.
                            if (version > highestVersion)
                            {
                                highestVersion = version;
                              
                            }


                        }
                    }
                }
            }

            return highestVersion;

        
 }





        /// <summary>
        /// Scans the page at url for links containing 0_Zalrovia-Box-API and returns the short
        /// version of the first one that is newer than the installed version. It returns 0 if the
        /// fetch fails or no link is newer. The fetch and href filtering work as in
        /// getGPAfilesFromFolderL.
        /// </summary>
        float getAPIfilesFromFolderL(string url)
        {

            WebRequest request = WebRequest.Create(url);
            Stream stream = null;
            try
            {
                Console.WriteLine(url);
                stream = ((HttpWebResponse)request.GetResponse()).GetResponseStream();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Having troubles retrieving URL, please try again later");
                return 0;
            }


            string srcString = new StreamReader(stream).ReadToEnd();
            stream.Close();

            Regex regex = new Regex("href\\s*=\\s*(?:\"(?<1>[^\"]*)\"|(?<1>\\S+))", RegexOptions.IgnoreCase);
            Match match;

            // The loop stops at the first qualifying link, in page order, not at the newest one.
            for (match = regex.Match(srcString); match.Success; match = match.NextMatch())
            {
                foreach (Group group in match.Groups)
                {
                    if (group.ToString().Split('=')[0] == "href")
                    {
                        Console.WriteLine("-------------Found " + group.ToString());
                        // Unlike the GPA search, any position counts here, including index 0.
                        if (group.ToString().IndexOf("0_Zalrovia-Box-API") != -1)
                        {
                            // A new About form is created only to read its text box. Characters 31
                            // to 35 of that text are taken as the installed version, so the text
                            // must be at least 36 characters long.
                            string myVERSION = new About().textBox1.Text.Substring(31, 5);
                            // Split('-') puts whatever follows the third hyphen of the whole match
                            // into segment [3]. Characters 18 to 22 of that segment have their
                            // dots removed and are parsed as a number: "1.2.3" becomes 123.
                            // InvariantCulture keeps parsing independent of the user's locale. A
                            // link with fewer hyphens or a shorter segment throws, and nothing
                            // here catches it.
                            float listedVersion = float.Parse(group.ToString().Split('-')[3].Substring(18, 5).Replace(".", ""), CultureInfo.InvariantCulture);

                            // The installed string gets the same treatment, so "1.2.2" becomes
                            // 122. Comparing 123 with 122 is then a plain comparison of digit
                            // strings read as numbers.
                            float installedVersion = float.Parse(myVERSION.Substring(0, 5).Replace(".", ""), CultureInfo.InvariantCulture);

                            if (listedVersion > installedVersion)
                            {
                                // The value returned is only the first three characters of the
                                // same slice, parsed with '.' as the decimal point: for "1.2.3"
                                // this returns 1.2, not 123.
                                return float.Parse(group.ToString().Split('-')[3].Substring(18, 3), CultureInfo.InvariantCulture);
                            }



                        }
                    }
                }
            }
            return 0;
        }

         /// <summary>
         /// Fills controllerType with a display name for controller codes 0x00 through 0xFF. Every
         /// byte value gets an entry, so a lookup by any byte value read as a key finds a name once
         /// this has run. Lookups before this runs do not see these names.
         /// </summary>
         void makeControllerTable()
         {
            // 0x00 and 0xFF map to the same text, so both codes show as "None / Atari".
            controllerType[0x00] = "None / Atari";
       
            controllerType[0xff] = "None / Atari";
       
            controllerType[0x01] = "COL";
         
            controllerType[0x02] = "gx4000";
        
            controllerType[0x03] = "SATURN_DIGITAL";
         
            controllerType[0x04] = "A7800";
      
            controllerType[0x05] = "VEC";
      
            controllerType[0x06] = "A5200";
     
            controllerType[0x07] = "HPD";
     
            controllerType[0x08] = "SATURN_ANALOG";
      
            controllerType[0x09] = "GC";
      
            controllerType[0x0A] = "ATMARK";
     
            controllerType[0x0B] = "JAG";
      
            controllerType[0x0C] = "DRV_CNT";
      
            controllerType[0x0D] = "WII_NUNCHUK";
      
            controllerType[0x0E] = "INTELI";
   
            controllerType[0x0F] = "DC_ASCI";
   
            controllerType[0x10] = "DC_PAD";
    
            controllerType[0x11] = "NES";
  
            controllerType[0x12] = "GC_WHEEL";
     
            controllerType[0x13] = "N64";
    
            controllerType[0x14] = "GEN_3";
   
            controllerType[0x15] = "GEN_6";
     
            controllerType[0x16] = "SMS";
        
            controllerType[0x17] = "TG16";
    
            controllerType[0x18] = "CD32";
      
            controllerType[0x19] = "THREE_DO";
       
            controllerType[0x1A] = "PC_FX";
       
            controllerType[0x1B] = "SNES";
    
            controllerType[0x1C] = "NES_GUN";
      
            controllerType[0x1D] = "V_BOY";
  
            controllerType[0x1E] = "NES_ARKANOID";
   
            controllerType[0x1F] = "WII_CLASSIC";
  
            controllerType[0x20] = "WII_MPLUS";
    
            controllerType[0x21] = "CDI";
     
            controllerType[0x22] = "SAC";
     
            controllerType[0x23] = "DC_TWIN";
  
            controllerType[0x24] = "NES_POWERPAD";
    
            controllerType[0x25] = "THREE_DO_ANALOG";
     
            controllerType[0x26] = "GRAVIS_EX";
      
            controllerType[0x27] = "MSSW";
     
            controllerType[0x28] = "HAMMERHEAD";
      
            controllerType[0x29] = "PADDLES";
      
            controllerType[0x2A] = "BALLY";
   
            controllerType[0x2B] = "ATARI_KEYPAD";
   
            controllerType[0x2C] = "FUTURE USE";
      
            controllerType[0x2D] = "SPEEK";
      
            controllerType[0x2E] = "PC_GAMEPAD";
      
            controllerType[0x2F] = "SNESS_NTT";
     
            controllerType[0x30] = "COL_FLASH_BACK";
         
            controllerType[0x31] = "NEO";
     
            controllerType[0x32] = "A5200_TB";
   
            controllerType[0x33] = "PSX_NEGCON";
     
            // 0x7F is also written later in the sequence with the same text, so its final value is
            // "PSX_JOGCON" either way.
            controllerType[0x7F] = "PSX_JOGCON";
  
            controllerType[0x34] = "FC_NES";
  
            controllerType[0x35] = "FC_ARKANOID";
   
            controllerType[0x36] = "TG16_6BUTTON";
     
            controllerType[0x37] = "WII_DRUM";
      
            controllerType[0x38] = "ARCADE";
      
            controllerType[0x39] = "SUPERGUN";
     
            controllerType[0x3A] = "SATURN_GUN";
  
            controllerType[0x3B] = "SMS_GUN";
     
            controllerType[0x3C] = "DC_GUN";
     
            controllerType[0x3D] = "PADDLES_GEMINI";
   
            controllerType[0x3E] = "FC_PAD_RF";
 
            controllerType[0x3F] = "FC_POWERPAD";
  
            controllerType[0x40] = "ATARI_TB";
  
            controllerType[0x41] = "PSX_DIGITAL";
      
            controllerType[0x42] = "TOWNS";
   
            controllerType[0x43] = "WII_GUITAR";
      
            controllerType[0x44] = "WII_DJHERO";
      
            controllerType[0x45] = "WII_TABLET";
      
            controllerType[0x46] = "FUTURE USE";
       
            controllerType[0x47] = "FC_NTT";
      
            controllerType[0x48] = "FAIRC";

            controllerType[0x49] = "DC_FP";
      
            controllerType[0x4A] = "DC_MARACA";
     
            controllerType[0x4B] = "PSX_GUITAR";
      
            controllerType[0x4C] = "FUTURE USE";
      
            controllerType[0x4D] = "A7800FB";
     
            controllerType[0x4E] = "XE1_AP";
       
            controllerType[0x4F] = "COL_WHEEL";
      
            // Codes from here upward are mostly placeholder names, with a few real types in
            // between: 0x53, 0x73, 0x77, 0x79 and 0x7F.
            controllerType[0x50] = "FUTURE USE";   
            controllerType[0x50] = "FUTURE USE";
       
            controllerType[0x51] = "FUTURE USE";   
		
            controllerType[0x52] = "FUTURE";
     
            controllerType[0x53] = "PSX_FS USE";
     
            controllerType[0x54] = "FUTURE USE";
      
            controllerType[0x55] = "FUTURE USE";
       
            controllerType[0x56] = "FUTURE USE";
     
            controllerType[0x57] = "FUTURE USE";
     
            controllerType[0x58] = "FUTURE USE";
      
            controllerType[0x59] = "FUTURE USE";
      
            controllerType[0x5A] = "FUTURE USE";
      
            controllerType[0x5B] = "FUTURE USE";
   
            controllerType[0x5C] = "FUTURE USE";
   
            controllerType[0x5D] = "FUTURE USE";
     
            controllerType[0x5E] = "FUTURE USE";
     
            controllerType[0x5F] = "FUTURE USE";
    
            controllerType[0x60] = "FUTURE USE";
     
            controllerType[0x61] = "FUTURE USE";
     
            controllerType[0x62] = "FUTURE USE";
    
            controllerType[0x63] = "FUTURE USE";
      
            controllerType[0x64] = "FUTURE USE";
      
            controllerType[0x65] = "FUTURE USE";
      
            controllerType[0x66] = "FUTURE USE";
    
            controllerType[0x67] = "FUTURE USE";
     
            controllerType[0x68] = "FUTURE USE";
      
            controllerType[0x69] = "FUTURE USE";
     
            controllerType[0x6A] = "FUTURE USE";
     
            controllerType[0x6B] = "FUTURE USE";
    
            controllerType[0x6C] = "FUTURE USE";
  
            controllerType[0x6D] = "FUTURE USE";
     
            controllerType[0x6E] = "FUTURE USE";

            controllerType[0x6F] = "FUTURE USE";
    
            controllerType[0x70] = "FUTURE USE";
   
            controllerType[0x71] = "FUTURE USE";
   
            controllerType[0x72] = "FUTURE USE";
     
            controllerType[0x73] = "PSX_DS";
    
            controllerType[0x74] = "FUTURE USE";
      
            controllerType[0x75] = "FUTURE USE";   
             
          controllerType[0x76] = "FUTURE USE";
            
            controllerType[0x77] = "PSX_DS_GS";
     
            controllerType[0x78] = "FUTURE USE";
     
            controllerType[0x79] = "PSX_DS2";
      
            controllerType[0x7A] = "FUTURE USE";
     
            controllerType[0x7B] = "FUTURE USE";
    
            controllerType[0x7C] = "FUTURE USE";
      
            controllerType[0x7D] = "FUTURE USE";
     
            controllerType[0x7E] = "FUTURE USE";
           
      	controllerType[0x7F] = "PSX_JOGCON";
    
			
            controllerType[0x80] = "FUTURE USE";
      
            controllerType[0x81] = "FUTURE USE";
      
            controllerType[0x82] = "FUTURE USE";
    
            controllerType[0x83] = "FUTURE USE";
      
            controllerType[0x84] = "FUTURE USE";
     
            controllerType[0x85] = "FUTURE USE";
    
            controllerType[0x86] = "FUTURE USE";
     
            controllerType[0x87] = "FUTURE USE";
     
            controllerType[0x88] = "FUTURE USE";
      
            controllerType[0x89] = "FUTURE USE";
     
            controllerType[0x8A] = "FUTURE USE";
        
            controllerType[0x8B] = "FUTURE USE";
     
            controllerType[0x8C] = "FUTURE USE";
      
            controllerType[0x8D] = "FUTURE USE";
      
            controllerType[0x8E] = "FUTURE USE";
        
            controllerType[0x8F] = "FUTURE USE";
    
            controllerType[0x90] = "FUTURE USE";
    
            controllerType[0x91] = "FUTURE USE";
    
            controllerType[0x92] = "FUTURE USE";
      
            controllerType[0x93] = "FUTURE USE";   
             
          controllerType[0x94] = "FUTURE USE";
            
            controllerType[0x95] = "FUTURE USE";
            
            controllerType[0x96] = "FUTURE USE";
    
            controllerType[0x97] = "FUTURE USE";
      
            controllerType[0x98] = "FUTURE USE";
       
            controllerType[0x99] = "FUTURE USE";   
             
          controllerType[0x9A] = "FUTURE USE";
    
            controllerType[0x9B] = "FUTURE USE";
      
            controllerType[0x9C] = "FUTURE USE";
     
            controllerType[0x9D] = "FUTURE USE";
            
            controllerType[0x9E] = "FUTURE USE";
     
            controllerType[0x9F] = "FUTURE USE";
    
            controllerType[0xA0] = "FUTURE USE";
     
            controllerType[0xA1] = "FUTURE USE";
      
            controllerType[0xA2] = "FUTURE USE";
   
            controllerType[0xA3] = "FUTURE USE";
   
            controllerType[0xA4] = "FUTURE USE";
      
            controllerType[0xA5] = "FUTURE USE";
 
            controllerType[0xA6] = "FUTURE USE";
     
            controllerType[0xA7] = "FUTURE USE";
       
            controllerType[0xA8] = "FUTURE USE";
      
            controllerType[0xA9] = "FUTURE USE";
      
            controllerType[0xAA] = "FUTURE USE";
     
            controllerType[0xAB] = "FUTURE USE";
      
            controllerType[0xAC] = "FUTURE USE";
       
            controllerType[0xAD] = "FUTURE USE";
     
            controllerType[0xAE] = "FUTURE USE";
     
            controllerType[0xAF] = "FUTURE USE";
      
            controllerType[0xB0] = "FUTURE USE";
      
            controllerType[0xB1] = "FUTURE USE";
     
            controllerType[0xB2] = "FUTURE USE";
     
            controllerType[0xB3] = "FUTURE USE";
     
            controllerType[0xB4] = "FUTURE USE";
    
            controllerType[0xB5] = "FUTURE USE";
    
            controllerType[0xB6] = "FUTURE USE";
     
            controllerType[0xB7] = "FUTURE USE";
      
            controllerType[0xB8] = "FUTURE USE";
      
            controllerType[0xB9] = "FUTURE USE";
     
            controllerType[0xBA] = "FUTURE USE";
  
            controllerType[0xBB] = "FUTURE USE";
      
            controllerType[0xBC] = "FUTURE USE";
  
            controllerType[0xBD] = "FUTURE USE";

            controllerType[0xBE] = "FUTURE USE";
   
            controllerType[0xBF] = "FUTURE USE";
     
            controllerType[0xC0] = "FUTURE USE";
    
            controllerType[0xC1] = "FUTURE USE";
     
            controllerType[0xC2] = "FUTURE USE";
	     
            controllerType[0xC3] = "FUTURE USE";           
      controllerType[0xC4] = "FUTURE USE";
         
            controllerType[0xC5] = "FUTURE USE";
      
            controllerType[0xC6] = "FUTURE USE";
       
            controllerType[0xC7] = "FUTURE USE";
      
            controllerType[0xC8] = "FUTURE USE";
      
            controllerType[0xC9] = "FUTURE USE";
      
            controllerType[0xCA] = "FUTURE USE";
      
            controllerType[0xCB] = "FUTURE USE";
      
            controllerType[0xCC] = "FUTURE USE";
      
            controllerType[0xCD] = "FUTURE USE";
      
            controllerType[0xCE] = "FUTURE USE";
     
            controllerType[0xCF] = "FUTURE USE";
    
            controllerType[0xD0] = "FUTURE USE";
     
            controllerType[0xD1] = "FUTURE USE";
     
            controllerType[0xD2] = "FUTURE USE";
     
            controllerType[0xD3] = "FUTURE USE";
     
            controllerType[0xD4] = "FUTURE USE";
    
            controllerType[0xD5] = "FUTURE USE";
      
            controllerType[0xD6] = "FUTURE USE";
      
            controllerType[0xD7] = "FUTURE USE";
            
            controllerType[0xD8] = "FUTURE USE";   
             
          controllerType[0xD9] = "FUTURE USE";
            
            controllerType[0xDA] = "FUTURE USE";
            
            controllerType[0xDB] = "FUTURE USE";
            
            controllerType[0xDC] = "FUTURE USE";
      
            controllerType[0xDD] = "FUTURE USE";
      
            controllerType[0xDE] = "FUTURE USE";
      
            controllerType[0xDF] = "FUTURE USE";
      
            controllerType[0xE0] = "FUTURE USE";
      
            controllerType[0xE1] = "FUTURE USE";
     
            controllerType[0xE2] = "FUTURE USE";
      
            controllerType[0xE3] = "FUTURE USE";
      
            controllerType[0xE4] = "FUTURE USE";
      
            controllerType[0xE5] = "FUTURE USE";
      
            controllerType[0xE6] = "FUTURE USE";
      
            controllerType[0xE7] = "FUTURE USE";
      
            controllerType[0xE8] = "FUTURE USE";
      
            controllerType[0xE9] = "FUTURE USE";
      
            controllerType[0xEA] = "FUTURE USE";
      
            controllerType[0xEB] = "FUTURE USE";
      
            controllerType[0xEC] = "FUTURE USE";
      
            controllerType[0xED] = "FUTURE USE";
      
            controllerType[0xEE] = "FUTURE USE";
      
            controllerType[0xEF] = "FUTURE USE";
      
            controllerType[0xF0] = "FUTURE USE";
      
            controllerType[0xF1] = "FUTURE USE";
		
            controllerType[0xF2] = "FUTURE USE";
      
            controllerType[0xF3] = "FUTURE USE";
      
            controllerType[0xF4] = "FUTURE USE";
      
            controllerType[0xF5] = "FUTURE USE";
     
            controllerType[0xF6] = "FUTURE USE";
       
            controllerType[0xF7] = "FUTURE USE";
      
            controllerType[0xF8] = "FUTURE USE";
      
            controllerType[0xF9] = "FUTURE USE";
    
            controllerType[0xFA] = "FUTURE USE";
      
            controllerType[0xFB] = "FUTURE USE";
      
            controllerType[0xFC] = "FUTURE USE";
      
            controllerType[0xFD] = "FUTURE USE";
      
            controllerType[0xFE] = "FUTURE USE";
			
      
        }
        
        /// <summary>
        /// Empty handler: clicking this item does nothing here.
        /// </summary>
        void setAPlayPortToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Empty; the check state of this item is saved by
        /// checkForZalroViaTerToolStripMenuItem_Click, not here.
        /// </summary>
        void checkForZalroViaTerToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
        }
        
        void autoCheckForUpdatesToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Saves the item's Checked state into APITOOL.cfg as "1" or "0" on the line whose first
        /// comma field is autoCheckForUpdates. Other lines are copied unchanged. If no line has
        /// that key, none is added, and the setting is silently not stored.
        /// </summary>
        void autoCheckForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                // All lines are read before the writer below is created, because creating a
                // StreamWriter on a path empties the existing file. Reading afterwards would find
                // nothing.
                string[] lines = System.IO.File.ReadAllLines("APITOOL.cfg");

                StreamWriter of = new StreamWriter("APITOOL.cfg");
                StringBuilder sb = new StringBuilder();

                foreach (String line in lines)
                {
                    // The key must match exactly, with no spaces or case differences: "
                    // autoCheckForUpdates,1" would be copied as is.
                    if (line.Split(',')[0] == "autoCheckForUpdates")
                    {
                        // A matching line needs at least one comma, or spl[1] does not exist. Only
                        // the first two fields are written back, so "autoCheckForUpdates,0,x"
                        // becomes "autoCheckForUpdates,1".
                        string[] spl = line.Split(',');
                        if (autoCheckForUpdatesToolStripMenuItem.Checked == true)
                            spl[1] = "1";
                        else
                            spl[1] = "0";
                        sb.Append(spl[0] + "," + spl[1] + "\n");

                    }
                    else
                    {
                        // Lines are rejoined with "\n" only, so a file that had "\r\n" endings
                        // comes back with "\n" endings.
                        sb.Append(line + "\n");
                    }
                }
                of.Write(sb.ToString());
                of.Close();





            }
            catch (Exception ex)
            {
                // A missing file surfaces here as the FileNotFoundException message, followed by
                // the advice shown through mssg.
                MessageBox.Show(ex.Message);
                mssg("Please create or replace the missing file APITOOL.cgf.");
            }
        }
        
        /// <summary>
        /// Same rewrite as above for the SkipCheckForZalroViaTer flag. Checked is stored as "1" and
        /// unchecked as "0".
        /// </summary>
        void checkForZalroViaTerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                // As in the handler above, the read must come before the StreamWriter is opened on
                // the same file.
                string[] lines = System.IO.File.ReadAllLines("APITOOL.cfg");

                StreamWriter of = new StreamWriter("APITOOL.cfg");
                StringBuilder sb = new StringBuilder();

                foreach (String line in lines)
                {
                    if (line.Split(',')[0] == "SkipCheckForZalroViaTer")
                    {
                        string[] spl = line.Split(',');
                        if (checkForZalroViaTerToolStripMenuItem.Checked == true)
                            spl[1] = "1";
                        else
                            spl[1] = "0";
                        sb.Append(spl[0] + "," + spl[1] + "\n");

                    }
                    else
                    {
                        sb.Append(line + "\n");
                    }
                }
                of.Write(sb.ToString());
                of.Close();





            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                mssg("Please create or replace the missing file APITOOL.cgf.");
            }
        }
        
        /// <summary>
        /// Opens a modeless n64Range window bound to the port-1 object. Show returns at once, and
        /// each click opens another window.
        /// </summary>
        void n64Range1_Click(object sender, EventArgs e)
        {
            n64Range n = new n64Range(alreNia1);
            n.Show();
        }


        void n64Range2_Click(object sender, EventArgs e)
        {
            n64Range n = new n64Range(alreNia2);
            n.Show();
        }
        
        void n64Range3_Click(object sender, EventArgs e)
        {
            n64Range n = new n64Range(alreNia3);
            n.Show();
        }
        
        void n64Range4_Click(object sender, EventArgs e)
        {
            n64Range n = new n64Range(alreNia4);
            n.Show();

            
        }
        
        /// <summary>
        /// Moves the device on port 1 to another player slot chosen in a SetPlayer dialog. Dialog
        /// index i means player i + 1, so index 0 (player 1) is preselected as "no change".
        /// </summary>
        void stp1_Click(object sender, EventArgs e)
        {
            SetPlayer cd = new SetPlayer();
            // The dialog must contain a ComboBox named SetToPlayer somewhere in its control tree;
            // otherwise cbm is null and the next line throws.
            ComboBox cbm = cd.Controls.Find("SetToPlayer", true).FirstOrDefault() as ComboBox;
            cbm.SelectedIndex = 0;
            // The move is applied only inside this branch, that is, when the dialog closes with
            // any result other than OK. An OK result skips straight to the reset prompt without
            // calling setPlayer.
            if (cd.ShowDialog(this) != DialogResult.OK)
            {
                // Leaving the preselected index means no change: the dialog is disposed and the
                // reset prompt is never shown.
                if (cbm.SelectedIndex == 0)
                {
                    cd.Dispose();
                    return;
                }
                if (cbm.SelectedIndex == 1)
                {
                    alreNia1.setPlayer(2, 1);
                }
                // Each of the three pauses runs whichever index was chosen, so this path blocks
                // the UI thread for about 6 seconds. Update repaints the form between pauses.
                Thread.Sleep(2000);
                this.Update();


                if (cbm.SelectedIndex == 2)
                {
                    alreNia1.setPlayer(3, 1);
                }
                Thread.Sleep(2000);
                this.Update();

                if (cbm.SelectedIndex == 3)
                {
                    alreNia1.setPlayer(4, 1);
                }
                Thread.Sleep(2000);
                this.Update();
            }

            // cbm is no longer read after this point, so disposing the dialog here doesn't affect
            // the checks above.
            cd.Dispose();

            // The new player appears only after a restart. Answering No keeps this instance
            // running with the old display.
            if (MessageBox.Show("To see the new player you must reset, other wise it will not show up. Reset now?", "Alert!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                
                return;
            }
            else
            {

                // Restarts by launching a new instance of this executable and then closing this
                // form. Both instances exist briefly.
                Process.Start(Application.ExecutablePath); 
                Close();

            }
        }
        
        /// <summary>
        /// Sends the selected latency to the port-1 object. While _INIT is true, nothing is sent,
        /// so filling the list in code doesn't write back to the device.
        /// </summary>
        void Latency1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_INIT != true)
            {
                // The item text must parse as an integer. The cast to byte keeps only the low 8
                // bits, so "300" would become 44.
                alreNia1.setExtended((byte)int.Parse(Latency1.SelectedItem.ToString()), 0);
            }


        }
        
        void Latency2_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            if (_INIT != true)
            {
                alreNia2.setExtended((byte)int.Parse(Latency2.SelectedItem.ToString()), 0);
            }
        }
        
        void Latency3_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_INIT != true)
            {
                alreNia3.setExtended((byte)int.Parse(Latency3.SelectedItem.ToString()), 0);
            }
        }
        
        void Latency4_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (_INIT != true)
            {
                  alreNia4.setExtended((byte)int.Parse(Latency4.SelectedItem.ToString()), 0);
            }
        }
        
        /// <summary>
        /// Sets a reminder in InfoBox when the pointer rests on the latency list. The change takes
        /// effect only after a reset.
        /// </summary>
        void Latency1_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Reset after making selection";
        }
        
        void Latency2_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Reset after making selection";
        }
        
        void Latency3_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Reset after making selection";
        }
        
        void Latency4_MouseHover(object sender, EventArgs e)
        {
            InfoBox.Text = "Reset after making selection";
        }
        
        void forceSave1_CheckedChanged(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Same flow as stp1_Click for port 2: index 1 (player 2) is the "no change" preset, and
        /// indexes 0, 2 and 3 move the device to players 1, 3 and 4.
        /// </summary>
        void stp2_Click(object sender, EventArgs e)
        {
            SetPlayer cd = new SetPlayer();
            ComboBox cbm = cd.Controls.Find("SetToPlayer", true).FirstOrDefault() as ComboBox;
            cbm.SelectedIndex = 1;
            // As on port 1, setPlayer runs only when the result is not OK, and all three 2-second
            // pauses run whichever index was chosen.
            if (cd.ShowDialog(this) != DialogResult.OK)
            {
                if (cbm.SelectedIndex == 1)
                {
                    cd.Dispose();
                    return;
                }
                if (cbm.SelectedIndex == 0)
                {
                    alreNia2.setPlayer(1, 1);
                }
                Thread.Sleep(2000);
                this.Update();


                if (cbm.SelectedIndex == 2)
                {
                    alreNia2.setPlayer(3, 1);
                }
                Thread.Sleep(2000);
                this.Update();


                if (cbm.SelectedIndex == 3)
                {
                    alreNia2.setPlayer(4, 1);
                }
                Thread.Sleep(2000);
                this.Update();
            }

            cd.Dispose();

            if (MessageBox.Show("To see the new player you must reset, other wise it will not show up. Reset now?", "Alert!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
            else
            {

                Process.Start(Application.ExecutablePath);
                Close();

            }
        }
        
        /// <summary>
        /// Port 3 version of stp1_Click: index 2 is the preset, and other indexes map to players 1,
        /// 2 and 4 on alreNia3.
        /// </summary>
        void stp3_Click(object sender, EventArgs e)
        {
            SetPlayer cd = new SetPlayer();
            ComboBox cbm = cd.Controls.Find("SetToPlayer", true).FirstOrDefault() as ComboBox;
            cbm.SelectedIndex = 2;
            if (cd.ShowDialog(this) != DialogResult.OK)
            {
                if (cbm.SelectedIndex == 2)
                {
                    cd.Dispose();
                    return;
                }
                if (cbm.SelectedIndex == 0)
                {
                    alreNia3.setPlayer(1, 1);
                }
                Thread.Sleep(2000);
                this.Update();


                if (cbm.SelectedIndex == 1)
                {
                    alreNia3.setPlayer(2, 1);
                }
                Thread.Sleep(2000);
                this.Update();


                if (cbm.SelectedIndex == 3)
                {
                    alreNia3.setPlayer(4, 1);
                }
                Thread.Sleep(2000);
                this.Update();
            }

            cd.Dispose();

            if (MessageBox.Show("To see the new player you must reset, other wise it will not show up. Reset now?", "Alert!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
            else
            {

                Process.Start(Application.ExecutablePath);
                Close();

            }
        }
        
        /// <summary>
        /// Port 4 version of stp1_Click: index 3 is the preset, and other indexes map to players 1,
        /// 2 and 3 on alreNia4.
        /// </summary>
        void stp4_Click(object sender, EventArgs e)
        {
            SetPlayer cd = new SetPlayer();
            ComboBox cbm = cd.Controls.Find("SetToPlayer", true).FirstOrDefault() as ComboBox;
            cbm.SelectedIndex = 3;
            if (cd.ShowDialog(this) != DialogResult.OK)
            {
                if (cbm.SelectedIndex == 3)
                {
                    cd.Dispose();
                    return;
                }
                if (cbm.SelectedIndex == 0)
                {
                    alreNia4.setPlayer(1, 1);
                }
                Thread.Sleep(2000);
                this.Update();


                if (cbm.SelectedIndex == 1)
                {
                    alreNia4.setPlayer(2, 1);
                }
                Thread.Sleep(2000);
                this.Update();


                if (cbm.SelectedIndex == 2)
                {
                    alreNia4.setPlayer(3, 1);
                }
                Thread.Sleep(2000);
                this.Update();
            }

            cd.Dispose();

            if (MessageBox.Show("To see the new player you must reset, other wise it will not show up. Reset now?", "Alert!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
            else
            {

                Process.Start(Application.ExecutablePath);
                Close();

            }
        }
        
        /// <summary>
        /// Releases the components container when disposing is true, then lets the base Form
        /// release the window and its controls. Skipping base.Dispose would leave the window handle
        /// alive.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
    }
}
