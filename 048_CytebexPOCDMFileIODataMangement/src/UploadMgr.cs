/*
 * Base class for upload handlers. Each subclass supplies its parser and processor, and may
 * override Load and the null-column checks. Otherwise those return an empty list or null. LoadData
 * is a separate batch path: it parses and processes each file, sorts the resulting entities, then
 * hands each one to its own loader.
 */
using Cytebex.POC.DM.TemplateService;
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public abstract class UploadMgr
    {
        public abstract IDataProcessor GetDataProcessor();

        public abstract IDataParser GetDataParser();

        public virtual List<string> Load(FileEntity fileEntities)
        {
            return new List<string>();
        }

        /// <summary>
        /// Returns null rather than an empty list, so callers must handle null when a subclass does
        /// not override it.
        /// </summary>
        public virtual List<string> ValidateNullColumns(List<List<string>> rows, IDictionary<int, bool> dicList, Header[] headers)
        {
            return null;
        }

        /// <summary>
        /// Also returns null by default.
        /// </summary>
        public virtual List<string> ValidateNullColumns4Location(List<List<string>> rows, IDictionary<int, bool> dicList)
        {
            return null;
        }

        protected void LoadData(string[] files)
        {
			// Once any path contains "csv", anywhere in the path, the parser becomes CSVFileParser
			// and is never reset, so later files also use it.
			IDataParser parser = new FileParser();

			IDataProcessor processor = new TextDataProcessor();

			List<FileEntity> entityList = new List<FileEntity>();

            foreach (var filePath in files)
            {
                if (filePath.Contains("csv"))
                {
                    //extends Raw FileParser to take care of first column with two combined information.
                    parser = new CSVFileParser();
                }

                var lines = parser.Parse(filePath);

                FileEntity entity = processor.Process(lines, filePath);

                entityList.Add(entity);
            }

            // sort the file and perform loading
            entityList.Sort();

            Console.WriteLine("-----Default config data file in loading......");

            // Each entity supplies its own loader through Handler, so different file types go to
            // different loaders.
            foreach (FileEntity entity in entityList)
            {
                IDataLoader loader = entity.Handler;

                int count = loader.Load(entity);

                Console.WriteLine( "Data file in loading: {0}/loaded count: {1} ", entity.MetaInfoData.FileNameBase, count);
            }
        }
    }
}
