/*
 * Holds device records and the serial-link settings used to read them. RefEvent and RefGen keep
 * dates and times as separate integers, and CreaDateTime turns those integers into a boxed
 * DateTime, or into null when they form no valid date. RefData groups one RefGen with a fixed
 * table of 100 pre-created RefEvent slots, an event count, an error code and a validity flag.
 * DataLoggerSettings starts from built-in defaults. It reads key=value lines from a per-user file
 * in the application data folder, falling back to a file of the same name in the working
 * directory, and it writes settings back to the per-user file only. Parity is kept as a character
 * code and converted to and from System.IO.Ports.Parity names.
 */
using System;
using System.IO.Ports;
using System.IO;

namespace DataLoggerREF601R2
{
    public class RefEvent
    {
        public Int32 Type;
        public Int32 SubType;
        public Int32 DataYear;
        public Int32 DataMonth;
        public Int32 DataDay;
        public Int32 OraHH;
        public Int32 OraMM;
        public Int32 OraSS;
        public Int32 OraMs;

        public RefEvent()
        {
        }

        public Boolean IsValid()
        {
            // A slot counts as used unless both codes are zero; Type 0 with SubType 3 is valid,
            // and an all-zero slot is not.
            return (Type == 0 && SubType == 0) ? false : true;
        }

        /// <summary>
        /// The date and time in the fields as a DateTime, or null when they form no valid date
        /// (an empty event slot is all zeros).
        /// </summary>
        public ValueType GetDateTime()
        {
            return RefGen.CreaDateTime(DataYear, DataMonth, DataDay, OraHH, OraMM, OraSS, OraMs);
        }
    }

    public class RefGen
    {
        public Int32 Modello;
        public Int32 CorrenteNominale;
        public Int32 Terra;
        public Int32 Frequenza;
        public Int32 VerSWBase;
        public Int32 VerSWComm;
        public Int32 DataYear;
        public Int32 DataMonth;
        public Int32 DataDay;
        public Int32 OraHH;
        public Int32 OraMM;
        public Int32 OraSS;
        public Int32 OraMs;

        public RefGen()
        {
        }

        public ValueType GetDateTime()
        {
            return CreaDateTime(DataYear, DataMonth, DataDay, OraHH, OraMM, OraSS, OraMs);
        }

        /// <summary>
        /// Any out-of-range part, such as month 0, day 31 in April, hour 24 or ms 1000, makes the
        /// DateTime constructor throw, and the catch turns that into null. Callers must therefore
        /// test for null before unboxing.
        /// </summary>
        internal static ValueType CreaDateTime(Int32 Anno, Int32 Mese, Int32 Giorno, Int32 HH, Int32 MM, Int32 SS, Int32 Ms)
        {
            try
            {
                return new DateTime(Anno, Mese, Giorno, HH, MM, SS, Ms);
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
        }
    }

    public class RefData
    {
        public RefEvent[] Eventi;
        public RefGen Generali;
        public Int32 NumEventi;
        public Int32 Error;
        private Boolean Valid;
                
        public RefData()
        {
            Generali = new RefGen();
            // The table always has 100 entries whatever NumEventi holds, and each entry is filled
            // at once so callers can set fields without null checks.
            Eventi = new RefEvent[100];

            for (Int32 i = 0; i < 100; i++)
            {
                Eventi[i] = new RefEvent();
            }

            // Starts false; only the Valid_Prop setter changes it.
            Valid = false;
        }

        public Boolean Valid_Prop
        {
            get { return Valid;  }
            set { Valid = value; }
        }
    }

    public class DataLoggerSettings
    {
        public String ActiveLang;
        public Int32 ComPort;
        public Int32 Baud;
        public Int32 Parita;
        public Int32 Nodo;
        public Boolean rts;
        public Boolean cts;
        public Int32 Timeout;
        public Int32 MinMsgTime;

        /// <summary>
        /// These values stay in force for any key that is missing or unparsable in the file: COM1,
        /// 19200 baud, even parity, station 1, both handshake flags off, Timeout 2000 and
        /// MinMsgTime 0.
        /// </summary>
        public DataLoggerSettings()
        {
            ActiveLang = "en";
            ComPort = 1;
            Baud = 19200;
            // Parity is stored as the character code 'E', 'O' or 'N'; ParityEnum and ParseParita
            // convert between this code and the enum.
            Parita = (Int32)'E';
            Nodo = 1;
            rts = false;
            cts = false;
            Timeout = 2000;
            MinMsgTime = 0;
        }

        public Parity ParityEnum 
        {
            get
            { 
                Parity ParitaEn = Parity.None;

                // Any code other than 'E', 'O' or 'N' falls through and yields Parity.None.
                switch(Parita)
                {
                    case (Int32)'E':
                        ParitaEn = Parity.Even;
                        break;

                    case (Int32)'O':
                        ParitaEn = Parity.Odd;
                        break;

                    case (Int32)'N':
                        ParitaEn = Parity.None;
                        break;
                }

                return ParitaEn;
            }
        }

        public String StringComPort
        {
            // ComPort 3 gives "COM3"; the D format has no precision, so no zero padding is added.
            get { return String.Format("COM{0:D}",ComPort); }
        }

        public void LoadSettings()
        {
            String fileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "DataLoggerREF601R2.ini";

            // The fallback runs only when the per-user file cannot be read through to the end. A
            // per-user file that opens but lacks some keys is not merged with the local file, so
            // the missing keys keep their current values.
            if( ! LoadSettingsFile(fileName))
            {
                // The relative name resolves against the process's current working directory.
                LoadSettingsFile("DataLoggerREF601R2.ini");
            }
        }

        private void LoadDefaultSettings()
        {
            LoadSettingsFile("DataLoggerREF601R2.ini");
        }

        private Boolean LoadUserSettings()
        {
            String fileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "DataLoggerREF601R2.ini";

            return LoadSettingsFile(fileName);
        }

        /// <summary>
        /// Reads the file line by line and matches each line by key prefix, taking the text after
        /// the first '=' as the value. Lines with no known key are ignored, and values that fail to
        /// parse leave the field unchanged. Any exception, such as a missing file, is swallowed and
        /// the method returns false. Fields assigned before the failure still keep their new
        /// values.
        /// </summary>
        private Boolean LoadSettingsFile(String fileName)
        {
            Int32 val = 0;
            String ValParam;
            Boolean ValBool;
            StreamReader stringReader = null;
            Boolean ret = false;

            try
            {
                stringReader = new StreamReader(fileName);

                while (stringReader.Peek() >= 0)
                {
                    ValParam = stringReader.ReadLine();

                    if(ValParam.StartsWith("Language"))
                        {
                     // With no '=', IndexOf returns -1, so Substring(0) keeps the whole line; the
                     // line "Language" would set ActiveLang to "Language".
                     ActiveLang = ValParam.Substring(ValParam.IndexOf('=') + 1);
                        }
                    else
                        if(ValParam.StartsWith("SerialPort"))
                        {
                        ValParam = ValParam.Substring(ValParam.IndexOf('=') + 1);
                        if(Int32.TryParse(ValParam, out val))
                            {
                            ComPort = val;
                            }
                        }
                    else
                        if(ValParam.StartsWith("SerialBaud"))
                            {
                            ValParam = ValParam.Substring(ValParam.IndexOf('=') + 1);
                            if(Int32.TryParse(ValParam, out val))
                                {
                                Baud = val;
                                }
                            }
                    else
                        if(ValParam.StartsWith("SerialParity"))
                            {
                            ValParam = ValParam.Substring(ValParam.IndexOf('=') + 1);
                            // The value is a Parity enum name as written by ScriviSettings, for
                            // example "Even"; ParseParita turns it back into 'E'.
                            if(ParseParita(ValParam, ref val))
                                {
                                Parita = val;
                                }
                            }
                    else
                        if(ValParam.StartsWith("RTS"))
                            {
                            ValParam = ValParam.Substring(ValParam.IndexOf('=') + 1);
                            if(Boolean.TryParse(ValParam, out ValBool))
                                {
                                rts = ValBool;
                                }
                            }
                    else
                        if(ValParam.StartsWith("CTS"))
                            {
                            ValParam = ValParam.Substring(ValParam.IndexOf('=') + 1);
                            if(Boolean.TryParse(ValParam, out ValBool))
                                {
                                cts = ValBool;
                                }
                            }
                    else
                        if(ValParam.StartsWith("ModbusStation"))
                            {
                            ValParam = ValParam.Substring(ValParam.IndexOf('=') + 1);
                            if(Int32.TryParse(ValParam, out val))
                                {
                                Nodo = val;
                            }
                            }
                    else
                        if(ValParam.StartsWith("Timeout"))
                            {
                            ValParam = ValParam.Substring(ValParam.IndexOf('=') + 1);
                            if(Int32.TryParse(ValParam, out val))
                                {
                                Timeout = val;
                                }
                            }
                    else
                        if(ValParam.StartsWith("MinMsgTime"))
                            {
                            ValParam = ValParam.Substring(ValParam.IndexOf('=') + 1);
                            if(Int32.TryParse(ValParam, out val))
                                {
                                MinMsgTime = val;
                            }
                        }
                }
                // Reached only after every line has been read without an exception.
                ret = true;
            }
            catch (System.IO.IOException)
            {
                ;
            }
            catch (System.Exception)
            {
                ;
            }
            finally
            {
                if (stringReader != null)
                {
                    // Closing in finally releases the file handle even when reading throws.
                    stringReader.Close();
                }
            }

            return ret;
        }
        
        /// <summary>
        /// Overwrites the per-user file with every setting, using the same key names that
        /// LoadSettingsFile expects, so a saved file reloads to the same values. Write errors are
        /// swallowed, and the caller is not told of a failure.
        /// </summary>
        public void ScriviSettings()
        {
            StreamWriter outFile = null;
            String fileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + "DataLoggerREF601R2.ini";

            try
            {
                outFile = new StreamWriter(fileName);

                String ValParam = String.Format("{0}={1}", "Language", ActiveLang);
                outFile.WriteLine(ValParam);

                ValParam = String.Format("{0}={1}", "SerialPort", ComPort.ToString());
                outFile.WriteLine(ValParam);

                ValParam = String.Format("{0}={1}", "SerialBaud", Baud.ToString());
                outFile.WriteLine(ValParam);
                
                // Parity is written as the enum name rather than the character code; an
                // unrecognised code is written as "None" because of ParityEnum's fallback.
                ValParam = String.Format("{0}={1}", "SerialParity", ParityEnum.ToString());
                outFile.WriteLine(ValParam);

                ValParam = String.Format("{0}={1}", "RTS", rts.ToString());
                outFile.WriteLine(ValParam);

                ValParam = String.Format("{0}={1}", "CTS", cts.ToString());
                outFile.WriteLine(ValParam);

                ValParam = String.Format("{0}={1}", "ModbusStation", Nodo.ToString());
                outFile.WriteLine(ValParam);

                ValParam = String.Format("{0}={1}", "Timeout", Timeout.ToString());
                outFile.WriteLine(ValParam);

                ValParam = String.Format("{0}={1}", "MinMsgTime", MinMsgTime.ToString());
                outFile.WriteLine(ValParam);
            }
            catch (System.IO.IOException)
            {
                ;
            }
            catch (System.Exception)
            {
                ;
            }
            finally
            {
                if (outFile != null)
                {
                    // Flushing before Close pushes any buffered lines to disk, even when an
                    // exception stopped the writes part way.
                    outFile.Flush();
                    outFile.Close();
                }
            }
       }

        /// <summary>
        /// The ref parameter named Parita hides the field of the same name, so only the caller's
        /// variable is written. Enum.TryParse ignores case and also accepts numbers: "even" and "2"
        /// both give 'E'. Mark, Space and undefined numbers such as "7" reach the default case and
        /// return false. Null or unparsable text also returns false, and in each false case the
        /// argument is left unchanged.
        /// </summary>
        public Boolean ParseParita(String ValParam, ref Int32 Parita)
        {
            Boolean ret = false;
            Parity paritaen;

            if (ValParam != null)
            {
                paritaen = Parity.None;
                if (Enum.TryParse(ValParam, true, out paritaen))
                {
                    ret = true;

                    switch(paritaen)
                            {
                        case Parity.None:
                                Parita = (Int32)'N';
                            break; 

                        case Parity.Even:
                                Parita = (Int32)'E';
                            break;

                        case Parity.Odd:
                            Parita = (Int32)'O';
                            break;

                        default:
                            ret = false;
                            break;
                    }
                }
            }

            return ret;
       }
    }
}
