/*
 * Feeds pre-generated ADT message files into the journal folder at a steady pace, as if they
 * arrived one by one. Start scans the four input folders into lists, then copies one group at a
 * time in the order A01, A02, A08, A03, pausing after each copy. Any file whose name already
 * exists in the journal folder is skipped, so a rerun continues past earlier copies without
 * overwriting them. FileElement pairs each full path with its bare file name, and that name is the
 * key for the existence check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class ADTFileInjector
    {
        private ADTInputProfile _Profile;
        private List<FileElement> _A01Elements = new List<FileElement>();
        private List<FileElement> _A02Elements = new List<FileElement>();
        private List<FileElement> _A08Elements = new List<FileElement>();
        private List<FileElement> _A03Elements = new List<FileElement>();
        public ADTFileInjector(ADTInputProfile profile)
        {
            _Profile = profile;
        }

        public void Start()
        {
            string _JRNPath = _Profile.JRNPath;
            _LoadFileMsg();

            Console.WriteLine("Injection Progress with interval = {0} msec", _Profile.IntervalSecond);
            Console.WriteLine("Starting loading A01 msg with total count ={0}", _A01Elements.Count);
            _LoadOneMsgGroup(_A01Elements);
            Console.WriteLine("Starting loading A02 msg with total count ={0}", _A02Elements.Count);
            _LoadOneMsgGroup(_A02Elements);
            Console.WriteLine("Starting loading A08 msg with total count ={0}", _A08Elements.Count);
            _LoadOneMsgGroup(_A08Elements);
            Console.WriteLine("Starting loading A03 msg with total count ={0}", _A03Elements.Count);
            _LoadOneMsgGroup(_A03Elements);

        }

        private void _LoadOneMsgGroup(List<FileElement> fileElements) 
        {
            int injectedCnt = 0;
            string _JRNPath = _Profile.JRNPath;
            foreach (var anElement in fileElements)
            {
                if (!File.Exists(Path.Combine(_JRNPath, anElement.FileBaseName)))
                {
                    injectedCnt++;
                    File.Copy(anElement.FullPathName, Path.Combine(_JRNPath, anElement.FileBaseName));
                    // The interval goes to Thread.Sleep, which takes milliseconds, so the default
                    // of 1 pauses one millisecond per copied file; skipped files cause no pause.
                    System.Threading.Thread.Sleep(_Profile.IntervalSecond);
                    // Progress prints at 20, 40, 60 and so on, and skipped files don't advance the
                    // count.
                    if (injectedCnt % 20 == 0)
                    {
                        Console.WriteLine("message injected: {0}", injectedCnt);
                    }
                }
            }
        }

        private void _LoadFileMsg()
        {
            // The lists are not sorted here, so copy order within a group is whatever order
            // Directory.GetFiles returns.
            string[] fileEntries = Directory.GetFiles(_Profile.A01Folder);
            foreach (string fileName in fileEntries)
            {
                _A01Elements.Add(new FileElement(fileName));
            }

            fileEntries = Directory.GetFiles(_Profile.A02Folder);
            foreach (string fileName in fileEntries)
            {
                _A02Elements.Add(new FileElement(fileName));
            }

            fileEntries = Directory.GetFiles(_Profile.A03Folder);
            foreach (string fileName in fileEntries)
            {
                _A03Elements.Add(new FileElement(fileName));
            }

            fileEntries = Directory.GetFiles(_Profile.A08Folder);
            foreach (string fileName in fileEntries)
            {
                _A08Elements.Add(new FileElement(fileName));
            }

        }
    }

    /// <summary>
    /// Compares elements by base file name only, using the string's culture-sensitive CompareTo.
    /// </summary>
    public class FileElement : IComparable
    {
        public FileElement(string pathfile)
        {
            FullPathName = pathfile;
            FileBaseName = Path.GetFileName(FullPathName);
        }

        public string FullPathName { get; set; }

        public string FileBaseName { get; set; }

        int IComparable.CompareTo(object inObj)
        {
            // Comparing with an object that is not a FileElement throws InvalidCastException at
            // this cast.
            FileElement obj = (FileElement)inObj;
            return FileBaseName.CompareTo(obj.FileBaseName);
        }
    }
}
