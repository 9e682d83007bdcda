/*
 * Base for import file header templates. Each subclass lists its column header entities and
 * reports the loader ID it answers to.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public abstract class CommonFileHeaderTemplate
    {
        public const string OperatorCertLoader = "OperatorCertificateLoader";

        public abstract List<FileHeaderEntity> GetHeaderEntities();

        public abstract string GetLoaderID();
    }
}
