/*
 * Holds one register profile and the register rows of one page of it in static fields shared by
 * the whole program, and copies register bytes between a profile and a binary image file.
 * SelectProfile loads the profile, caches its two address bases and notifies the views. SelectPage
 * then fills pageRegs with the registers inside the 256-address window of the chosen page.
 * UpdateRegister writes a value, saves the profile and rebuilds the page. SelectPage, GetNotes,
 * UpdateRegister and SearchByName read proConfig, so a profile must be selected first.
 * CheckProfile and CheckProfileScheme validate profiles from disk, and ImportExport maps each
 * register address to a byte offset in the image and copies values in either direction, optionally
 * writing CRC words.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using renraZo.Util;

using log4net;

namespace renraZo.FunRegConfig
{
    /// <summary>
    /// One register row of the current page: its address, its single byte value, its name and
    /// notes, and the colour of the module it belongs to.
    /// </summary>
    public class RegData
    {
        public Color color;
        public int nAddress = 0;
        public Byte bData = 0;
        public string strName = "";
        public string strNotes = "";
    }

    public class RegConfigUtil
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(RegConfigUtil));

        /// <summary>
        /// The file name of the selected profile without its extension; strProfilePath keeps the
        /// full path passed to SelectProfile.
        /// </summary>
        public static string strProfileName = "";
        public static string strProfilePath = "";
        public static CfgRegProfile proConfig = null;
        /// <summary>
        /// Index of the page shown: 0 is the VRTC window and 1 or more are the 256-address pages
        /// after AdrPageOffset.
        /// </summary>
        public static int nPage = 0;
        /// <summary>
        /// First address of the window of the current page, recomputed by SelectPage; the window
        /// covers this address and the next 255.
        /// </summary>
        public static int ngAdrOffset = 0;

        // self made param
        public static int ngAdrVrtcOffset = 0;
        /// <summary>
        /// Both bases are parsed once in SelectProfile and used by SearchByName to turn an address
        /// into a page and a row.
        /// </summary>
        public static int ngAdrPageOffset = 0;
        /// <summary>
        /// Rebuilt from scratch on every SelectPage call and read by the page view after it is
        /// notified.
        /// </summary>
        public static List<RegData> pageRegs = new List<RegData>();

        // binary data
        public static Byte[] bDataFile = null;

        // profile and configuration
        public static bool IsProfileLoaded
        {
            get
            {
                // True once any profile has loaded; it stays true even if a later step of
                // SelectProfile throws.
                if (proConfig == null) return false;
                return true;
            }
        }

        /// <summary>
        /// Fields are assigned in order, so if loading or parsing throws, the ones set before the
        /// failure keep their new values and the error is only logged and shown. The page is reset
        /// to 0 but pageRegs is not rebuilt here.
        /// </summary>
        public static  void SelectProfile(string profile)
        {
            try
            {
                strProfileName = Path.GetFileNameWithoutExtension(profile);
                strProfilePath = profile;
                // load and default reg config
                proConfig = CfgRegProfile.LoadFile(strProfilePath);
                // page 0
                nPage = 0;
                // init param
                ngAdrVrtcOffset = int.Parse(proConfig.AdrVrtcOffset.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                // The offsets are turned into hex text and parsed back with
                // NumberStyles.HexNumber, so text such as "1A0" becomes 416.
                ngAdrPageOffset = int.Parse(proConfig.AdrPageOffset.ToHexString(), System.Globalization.NumberStyles.HexNumber);

                // invoke profile changed function
                RegPageUC.InvokeProfileChange(strProfileName);
                // The notifications come after all fields are set, so handlers that read this
                // class see the new profile.
                RegConfigCtrl.InvokeProfileChange();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage(string.Format("Load Profile failed. {0}", profile), MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Page 0 starts at the VRTC base, and page n starts at the page base plus (n-1)*256. With
        /// a page base of 0x100, page 3 starts at 0x100 + 512 = 0x300 and covers 0x300 to 0x3FF.
        /// </summary>
        public static void SelectPage(int idx)
        {
            try
            {
                int nRegAdr = 0;
                // load to memory
                nPage = idx;
                if (nPage == 0)
                {
                    ngAdrOffset = int.Parse(proConfig.AdrVrtcOffset.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    ngAdrOffset = int.Parse(proConfig.AdrPageOffset.ToHexString(), System.Globalization.NumberStyles.HexNumber) + (nPage - 1) * 256;
                }

                // offset to reg
                pageRegs.Clear();
                // Every register of every module and group is scanned, so pageRegs lists the
                // page's registers in profile order, not in address order.
                foreach (ModuleCfg module in proConfig.ModuleCfgs)
                {
                    foreach (RegGroup group in module.RegGroup)
                    {
                        foreach (RegItem item in group.RegItem)
                        {
                            nRegAdr = int.Parse(item.Address.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                            // The window is half-open: the register at ngAdrOffset + 256 belongs
                            // to the next page.
                            if (nRegAdr >= ngAdrOffset && nRegAdr < ngAdrOffset + 256)
                            {
                                RegData reg = new RegData();
                                reg.nAddress = nRegAdr;
                                reg.color = module.Color.GetColor();
                                reg.strName = item.Name;
                                reg.strNotes = item.Notes;
                                // Only the first byte of Value is shown. An empty Value throws,
                                // and the catch below reports the whole page as failed.
                                reg.bData = item.Value[0];
                                pageRegs.Add(reg);
                            }
                        }
                    }
                }

                // invoke page changed function
                RegPageUC.InvokePageChange();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage("Load Page failed.", MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the notes of the first register, in module, group and item order, whose parsed
        /// address equals nAddress. It returns "" when nothing matches or when an error occurs, and
        /// only the error also shows a message.
        /// </summary>
        public static string GetNotes(int nAddress)
        {
            try
            {
                foreach (ModuleCfg module in proConfig.ModuleCfgs)
                {
                    foreach (RegGroup group in module.RegGroup)
                    {
                        foreach (RegItem item in group.RegItem)
                        {
                            if (nAddress == int.Parse(item.Address.ToHexString(), System.Globalization.NumberStyles.HexNumber))
                            {
                                return item.Notes;
                            }
                        }
                    }
                }

                return "";
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage("Get notes error.", MessageBoxIcon.Error);
                return "";
            }
        }

        /// <summary>
        /// Only the first register with a matching address is changed; the flag breaks the two
        /// outer loops once the inner one finds it. The profile is saved even when no address
        /// matched.
        /// </summary>
        public static void UpdateRegister(int nAddress, Byte bData)
        {
            try
            {
                bool bFound = false;
                foreach (ModuleCfg module in proConfig.ModuleCfgs)
                {
                    foreach (RegGroup group in module.RegGroup)
                    {
                        foreach (RegItem item in group.RegItem)
                        {
                            if (nAddress == int.Parse(item.Address.ToHexString(), System.Globalization.NumberStyles.HexNumber))
                            {
                                // A new one-byte array replaces Value, so any further bytes the
                                // item held are dropped.
                                item.Value = new Byte[1];
                                item.Value[0] = bData;
                                bFound = true;
                                break;
                            }
                        }
                        if (bFound) break;
                    }
                    if (bFound) break;
                }

                // save to profile
                proConfig.SaveFile();

                // reload current page
                SelectPage(nPage);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage("Save Profile failed.", MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Searches for the first register whose name starts with strName, ignoring case, and asks
        /// RegConfigCtrl to show its page and row. Errors are only logged, and nothing happens when
        /// no name matches.
        /// </summary>
        public static void SearchByName(string strName)
        {
            try
            {
                RegItem reg_pred = null;
                int i = 0;
                foreach (ModuleCfg module in proConfig.ModuleCfgs)
                {
                    foreach (RegGroup group in module.RegGroup)
                    {
                        // The name is cut to the query length before comparing, so "REG_CTRL"
                        // matches "reg". A name shorter than the query is compared whole and never
                        // equals a longer query, so "AB" does not match "ABC".
                        reg_pred = group.RegItem.Find(delegate(RegItem regItemTmp)
                        { return (string.Compare(regItemTmp.Name.Substring(0, regItemTmp.Name.Length > strName.Length ? strName.Length : regItemTmp.Name.Length), strName, true) == 0); });

                        // search first matched register item
                        if (reg_pred != null)
                        {
                            i = int.Parse(reg_pred.Address.ToHexString(), System.Globalization.NumberStyles.HexNumber);
                            // A match below the page base and outside the VRTC window is skipped
                            // and the search goes on with the next group.
                            if (i >= ngAdrVrtcOffset && i < ngAdrVrtcOffset + 256)
                            {
                                RegConfigCtrl.InvokePageChange(0, i - ngAdrVrtcOffset);
                                return;
                            }
                            else if (i >= ngAdrPageOffset)
                            {
                                // With a page base of 0x100, address 0x250 gives (0x150 / 256) + 1
                                // = page 2, and row 0x250 - 0x100 - 256 = 0x50.
                                int nPageTmp = (i - ngAdrPageOffset) / 256 + 1;
                                RegConfigCtrl.InvokePageChange(nPageTmp, i - ngAdrPageOffset - (nPageTmp - 1) * 256);
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Both profiles are loaded fresh from disk. Every register of the first must have an
        /// address in the second. FindReg removes each match from the second, so afterwards the
        /// second must be empty, which also catches extra registers and unequal duplicate counts.
        /// Nothing is saved, and load errors are not caught here.
        /// </summary>
        public static bool CheckProfileScheme(string strProfile1, string strProfile2)
        {
            CfgRegProfile pro1 = CfgRegProfile.LoadFile(strProfile1);
            CfgRegProfile pro2 = CfgRegProfile.LoadFile(strProfile2);
            bool bSame = true;

            foreach (ModuleCfg module in pro1.ModuleCfgs)
            {
                foreach (RegGroup group in module.RegGroup)
                {
                    foreach (RegItem reg in group.RegItem)
                    {
                        if (FindReg(reg, pro2) == false)
                        {
                            bSame = false;
                            break;
                        }
                    }
                    if (!bSame) break;
                }
                if (!bSame) break;
            }


            // check pro2 count
            if (bSame)
            {
                foreach (ModuleCfg module in pro2.ModuleCfgs)
                {
                    foreach (RegGroup group in module.RegGroup)
                    {
                        // An item left over means the second profile has an address the first one
                        // lacks, or has it more times.
                        if (group.RegItem.Count != 0)
                        {
                            bSame = false;
                            break;
                        }
                    }
                    if (!bSame) break;
                }
            }

            if (bSame)
                return true;

            FMain.InvokeShowMessage("Please make sure that two profile have the same register set.", MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Compares addresses by ToInt and removes the first match from pro2's in-memory lists.
        /// This removal changes the caller's profile, and it lets each item of pro2 pair with only
        /// one register of the caller.
        /// </summary>
        public static bool FindReg(RegItem reg1, CfgRegProfile pro2)
        {
            int idx = 0;
            foreach (ModuleCfg module in pro2.ModuleCfgs)
            {
                foreach (RegGroup group in module.RegGroup)
                {
                    idx = group.RegItem.FindIndex(delegate(RegItem reg)
                    { return (reg.Address.ToInt() == reg1.Address.ToInt()); });

                    if (idx == -1)
                        continue;

                    // remove
                    group.RegItem.RemoveAt(idx);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Register items with Update set are skipped entirely, so they are neither range-checked
        /// nor counted for overlaps. Every other address must lie in the VRTC window or in the
        /// paged area [PageOffset, PageOffset + 256*PageCount). With a page base of 0x100 and
        /// PageCount 2, that area is 0x100 to 0x2FF.
        /// </summary>
        public static bool CheckProfile(string strProfile)
        {
            string strEvent = "";
            try
            {
                // init para
                int ireg = 0x00;
                int nVrtcOffset = 0x00;
                int nPageOffset = 0x00;
                int nPageCount = 0x00;
                List<int> regList = new List<int>();
                List<int> regListFind = new List<int>();

                // init var
                CfgRegProfile proCfg = CfgRegProfile.LoadFile(strProfile);
                nVrtcOffset = proCfg.AdrVrtcOffset.ToInt();
                nPageOffset = proCfg.AdrPageOffset.ToInt();
                nPageCount = proCfg.PageCount;

                foreach (ModuleCfg module in proCfg.ModuleCfgs)
                {
                    foreach (RegGroup group in module.RegGroup)
                    {
                        foreach (RegItem item in group.RegItem)
                        {
                            // if skip
                            if (item.Update)
                                continue;

                            // addr
                            ireg = item.Address.ToInt();

                            // check if addr(VRTC)
                            if (!(ireg >= nVrtcOffset && ireg < nVrtcOffset + 256))
                            {
                                // check if addr(Normal)
                                if (!(ireg >= nPageOffset && ireg < nPageOffset + 256 * nPageCount))
                                {
                                    // The address is printed as at least four hex digits, so 0x5
                                    // shows as 0x0005.
                                    strEvent = string.Format("Profile: {0}  \n[Address out of range. 0x{1:X4}]", strProfile, ireg);
                                    Console.WriteLine(strEvent);
                                    FMain.InvokeShowMessage(strEvent, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                            regList.Add(ireg);
                        }
                    }
                }

                // whether index is overlaped or not
                foreach (int item in regList)
                {
                    // Each address is counted against the whole list, and the first one found more
                    // than once is reported. The check costs time in proportion to the square of
                    // the register count.
                    regListFind = regList.FindAll(delegate(int adrTmp) { return adrTmp == item; });
                    if (regListFind.Count > 1)
                    {
                        strEvent = string.Format("Profile: {0}  \n[Overlap 0x{1:X4}]", strProfile, item);
                        Console.WriteLine(strEvent);
                        FMain.InvokeShowMessage(strEvent, MessageBoxIcon.Error);
                        return false;
                    }
                }

                // check ok
                return true;
            }
            catch(Exception ex)
            {
                log.Error(ex);
                strEvent = "Check Profile failed. " + ex.Message;
                Console.WriteLine(strEvent);
                FMain.InvokeShowMessage(strEvent, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Returns the first byte of the first register in pro2 with the same address, without
        /// removing it. It returns 0 when none matches, which cannot be told apart from a stored 0.
        /// </summary>
        public static Byte FindRegValue(RegItem reg1, CfgRegProfile pro2)
        {
            int idx = 0;
            foreach (ModuleCfg module in pro2.ModuleCfgs)
            {
                foreach (RegGroup group in module.RegGroup)
                {
                    idx = group.RegItem.FindIndex(delegate(RegItem reg)
                    { return (reg.Address.ToInt() == reg1.Address.ToInt()); });

                    if (idx == -1)
                        continue;
                    
                    // return value
                    return group.RegItem[idx].Value[0];
                }
            }
            return 0;
        }

        /// <summary>
        /// bImport true copies image bytes into the profile and saves the profile, and false writes
        /// profile values into the image and saves the image. The image is first read whole into
        /// bDataFile, and the profile is loaded from disk, not taken from proConfig. Any check that
        /// fails stops the run before anything is saved, but the in-memory buffer may already be
        /// partly changed.
        /// </summary>
        public static bool ImportExport(bool bImport, string strProfile, string strImage)
        {
            string strEvent = "";
            try
            {
                // init
                int regAdr = 0x00;
                int vrtcAdrOffset = 0x00;
                int pageAdrOffset = 0x00;
                int vrtcFileOffset = 0x00;
                int vsbFileOffset = 0x00;

                // Load binary file
                if (LoadFile(strImage) == false) return false;

                // init var
                CfgRegProfile proCfg = CfgRegProfile.LoadFile(strProfile);
                vrtcAdrOffset = proCfg.AdrVrtcOffset.ToInt();
                pageAdrOffset = proCfg.AdrPageOffset.ToInt();
                vrtcFileOffset = proCfg.AdrBinaryOffsetVrtc.ToInt();
                vsbFileOffset = proCfg.AdrBinaryOffsetVsb.ToInt();


                // Parse Register
                foreach (ModuleCfg module in proCfg.ModuleCfgs)
                {
                    foreach (RegGroup group in module.RegGroup)
                    {
                        foreach (RegItem item in group.RegItem)
                        {
                            // convert addr to file offset
                            regAdr = item.Address.ToInt();

                            // check if addr(VRTC)
                            if (regAdr >= vrtcAdrOffset && regAdr < vrtcAdrOffset + 256)
                            {
                                // A VRTC address keeps its distance from the VRTC base, measured
                                // from AdrBinaryOffsetVrtc. With a base of 0x1000 and a file
                                // offset of 0x7F00, address 0x1010 maps to byte 0x7F10.
                                regAdr -= vrtcAdrOffset;
                                regAdr += vrtcFileOffset;
                            }
                            // check if addr(Normal)
                            else if (regAdr >= pageAdrOffset && regAdr < pageAdrOffset + 256 * proCfg.PageCount)
                            {
                                // Paged addresses map as one block, so page boundaries do not
                                // appear in the file. Address PageOffset + 300 lands at
                                // AdrBinaryOffsetVsb + 300.
                                regAdr -= pageAdrOffset;
                                regAdr += vsbFileOffset;
                            }
                            // else out of range
                            else
                            {
                                strEvent = string.Format("Profile: {0}  \n[Address out of range. 0x{1:X4}]", strProfile, regAdr);
                                Console.WriteLine(strEvent);
                                FMain.InvokeShowMessage(strEvent, MessageBoxIcon.Error);
                                return false;
                            }

                            // check file size
                            if (regAdr >= bDataFile.Length)
                            {
                                strEvent = string.Format("Profile: {0} \nImage: {1} \n[Image size is invalid. < 0x{2:X4}]", strProfile, strImage, regAdr);
                                Console.WriteLine(strEvent);
                                FMain.InvokeShowMessage(strEvent, MessageBoxIcon.Error);
                                return false;
                            }

                            // import/export
                            if (bImport)
                            {
                                // Update
                                if (item.Update == false)
                                {
                                    // Import copies the image byte into registers without Update,
                                    // and clears both the mask and the value of registers with
                                    // Update.
                                    item.Value[0] = bDataFile[regAdr];
                                }
                                else
                                {
                                    item.Mask[0] = 0x00;
                                    item.Value[0] = 0x00;
                                }
                            }
                            else
                            {
                                // Update
                                if (item.Update == false)
                                {
                                    bDataFile[regAdr] = item.Value[0];
                                }
                                // Keep OTP Value 
                                else
                                {
                                    // Bits set in Mask are cleared and then the bits of Value are
                                    // ORed in, and other image bits are kept. Image 0xAC, mask
                                    // 0x0F and value 0x03 give (0xAC & 0xF0) | 0x03 = 0xA3. Value
                                    // bits outside the mask are set too.
                                    bDataFile[regAdr] &= (Byte)(~item.Mask[0]);     // clear
                                    bDataFile[regAdr] |= item.Value[0];             // set bit that value = 1
                                }
                            }
                        }
                    }
                }

                // Export Data to File
                if (bImport)
                {
                    proCfg.SaveFile();

                    strEvent = "Update Profile ok";
                    Console.WriteLine(strEvent);
                    FMain.InvokeShowMessage(strEvent, MessageBoxIcon.Information);
                }
                else
                {
                    // CRCs are made only for images larger than 4 KiB, and such an image must be
                    // at least 32 KiB. The first CRC uses start 4096 and count 28656 (32768 - 4096
                    // - 16), and is stored low byte first at 32752 to 32755.
                    if (proCfg.GenerateCrc)
                    {
                        uint crc = 0x00;
                        // 1. VRTC CRC
                        if (bDataFile.Length > (4 * 1024))
                        {
                            if (bDataFile.Length < (32 * 1024))
                            {
                                strEvent = "Generate CRC failed. (Image < 32K)";
                                Console.WriteLine(strEvent);
                                FMain.InvokeShowMessage(strEvent, MessageBoxIcon.Error);
                                return false;
                            }
                            crc = Crc668.getCRC(bDataFile, 4 * 1024, (32 * 1024) - 4 * 1024 - 16);
                            bDataFile[32755] = (Byte)((crc & 0xff000000) >> 24);
                            bDataFile[32754] = (Byte)((crc & 0x00ff0000) >> 16);
                            bDataFile[32753] = (Byte)((crc & 0x0000ff00) >> 8);
                            bDataFile[32752] = (Byte)((crc & 0x000000ff));

                            // 2. VSB CRC
                            int nBlock = (bDataFile[32760] & 0x0F);
                            if (nBlock > 0)
                            {
                                // The image must hold the first 32 KiB plus n blocks, so with n =
                                // 2 it must be at least 98304 bytes.
                                if (bDataFile.Length < ((nBlock + 1) * 32 * 1024))
                                {
                                    strEvent = "Image file size is invalid.";
                                    Console.WriteLine(strEvent);
                                    FMain.InvokeShowMessage(strEvent, MessageBoxIcon.Error);
                                    return false;
                                }
                                // Uses start 32768 and count n * 32768, and stores the result low
                                // byte first at 32756 to 32759. These bytes lie inside the first
                                // 32 KiB, so they are outside this count.
                                crc = Crc668.getCRC(bDataFile, 32 * 1024, nBlock * 32 * 1024);
                                bDataFile[32759] = (Byte)((crc & 0xff000000) >> 24);
                                bDataFile[32758] = (Byte)((crc & 0x00ff0000) >> 16);
                                bDataFile[32757] = (Byte)((crc & 0x0000ff00) >> 8);
                                bDataFile[32756] = (Byte)((crc & 0x000000ff));
                            }
                        }
                    }

                    // Save File
                    if (!SaveFile(strImage)) return false;

                    strEvent = "Update Image ok";
                    Console.WriteLine(strEvent);
                    FMain.InvokeShowMessage(strEvent, MessageBoxIcon.Information);
                }
                return true;
            }
            catch(Exception ex)
            {
                log.Error(ex);
                strEvent = "Operation failed. " + ex.Message;
                Console.WriteLine(strEvent);
                FMain.InvokeShowMessage(strEvent, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Reads the whole file into bDataFile and replaces any previous buffer. A single Read must
        /// return the full length, or the load fails. The stream is closed on both paths of the
        /// size check.
        /// </summary>
        private static bool LoadFile(string strFile)
        {
            try
            {
                string strEvent = "";
                // read data
                Stream source = File.Open(strFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                int nSize = (int)source.Length;
                bDataFile = new byte[nSize];
                if (nSize != source.Read(bDataFile, 0, nSize))
                {
                    source.Close();
                    strEvent = string.Format("LoadFile failed. {0}", strFile);
                    Console.WriteLine(strEvent);
                    FMain.InvokeShowMessage(strEvent, MessageBoxIcon.Error);
                    return false;
                }
                source.Close();
                
                return true;
            }
            catch(Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage(string.Format("LoadFile failed. {0}", strFile), MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// FileMode.Truncate needs the file to exist; it empties the file, and the whole buffer is
        /// then written, so the image keeps the length it had when loaded.
        /// </summary>
        private static bool SaveFile(string strFile)
        {
            try
            {
                Stream dest = File.Open(strFile, FileMode.Truncate, FileAccess.Write, FileShare.ReadWrite);
                dest.Write(bDataFile, 0, bDataFile.Length);
                dest.Close();

                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                FMain.InvokeShowMessage(string.Format("SaveFile failed. {0}", strFile), MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
