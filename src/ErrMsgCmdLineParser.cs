/*
 * Turns the program's argument list into an error kind and a block of file names. The first
 * argument picks an ErrorMsgType by matching it against five switches. Every later argument that
 * passes the file name check is appended to FileNames, each one preceded by a newline. Type starts
 * at None and FileNames starts empty, and callers read both properties after Parse returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace errmsg
{
    internal class ErrMsgCmdLineParser
    {
        private ErrorMsgType _type;
        private string _files = string.Empty;
        /// <summary>
        /// Switches are compared with string.Equals, which is ordinal and case sensitive, so "/FF"
        /// or "-ff" matches none of them and leaves Type at None.
        /// </summary>
        private readonly string FileNotFoundCmdSwitch        = "/ff";
        private readonly string SignatureMismatchCmdSwitch   = "/sm";
        private readonly string TrustedInstallerNotFoundCmdSwitch = "/tm";
        private readonly string Md5HashMismatchCmdSwitch     = "/hm";
        private readonly string ContentMismatchCmdSwitch = "/cm";

        public ErrMsgCmdLineParser()
        {
            _type = ErrorMsgType.None;
        }

        /// <summary>
        /// Expects a switch first, then one or more file names. Fewer than two entries returns
        /// false. An unrecognised switch leaves Type at None and FileNames empty, yet still returns
        /// true, so the window closes.
        /// </summary>
        public bool Parse(List<string> args)
        {
            if (args.Count < 2)
            {
                return false;
            }

            var firstCmd = args[0];
            
            if (firstCmd.Equals(FileNotFoundCmdSwitch))
            {
                _type = ErrorMsgType.FileNotFound;
                // Skip(1) drops the switch. For example, ["/ff", "a.dll", "b.dll"] gives Type
                // FileNotFound and FileNames "\na.dll\nb.dll", with a leading newline before the
                // first name.
                AddFiles(args.Skip(1).ToList());
            }
            else if (firstCmd.Equals(SignatureMismatchCmdSwitch))
            {
                _type = ErrorMsgType.SignatureMismatch;
                AddFiles(args.Skip(1).ToList());
            }
            else if (firstCmd.Equals(TrustedInstallerNotFoundCmdSwitch))
            {
                _type = ErrorMsgType.TrustedInstalllerNotFound;
                AddFiles(args.Skip(1).ToList());
            }
            else if (firstCmd.Equals(Md5HashMismatchCmdSwitch))
            {
                _type = ErrorMsgType.Md5HashMismatch;
                AddFiles(args.Skip(1).ToList());
            }
            else if (firstCmd.Equals(ContentMismatchCmdSwitch))
            {
                _type = ErrorMsgType.ContentMismatch;
                AddFiles(args.Skip(1).ToList());
            }

            return true;
        }

        public ErrorMsgType Type {
            get {
                return _type;
            }
            set {
                _type = value;
            }
        }

        public string FileNames
        {
            get
            {
                return _files;
            }
            set
            {
                _files = value;
            }
        }

        /// <summary>
        /// An empty list leaves FileNames unchanged. If every name is rejected, FileNames becomes
        /// an empty string, and any earlier value is replaced rather than extended.
        /// </summary>
        private void AddFiles(List<string> files)
        {
            if (files != null && files.Count > 0) {
                string strFiles = string.Empty;
                foreach (var file in files) {
                    // On Windows, Path.GetInvalidFileNameChars includes the path separators and
                    // the colon. A full path such as C:\x\a.dll is therefore dropped, and only
                    // bare file names are kept.
                    if (file.IndexOfAny(Path.GetInvalidFileNameChars()) == -1) {
                        // only names without invalid file name characters are kept
                        strFiles = strFiles + "\n" + file;
                    }
                }
                FileNames = strFiles;
            }
        }
    }
}
