/*
 * Header template for the operator certificate loader, made up of a single required FirstName
 * column.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.TemplateService
{
    public class OperatorCertifcateHeaderTemplate : CommonFileHeaderTemplate
    {
        /// <summary>
        /// Returns a new list on each call, holding one freshly built FirstName entity.
        /// </summary>
        public override List<FileHeaderEntity> GetHeaderEntities()
        {
            return new List<FileHeaderEntity>
            {
                FirstName,               
            };
        }

        public override string GetLoaderID()
        {
            return  CommonFileHeaderTemplate.OperatorCertLoader;
        }

        /// <summary>
        /// The getter builds a new entity on every read: text type, column length 40, required and
        /// first in display order. The setter discards its value.
        /// </summary>
        public FileHeaderEntity FirstName
        {
            get
            {
                FileHeaderEntity aFile = new FileHeaderEntity
                {                    
                    Label = "",
                    ObjectPropertyName = "FirstName",
                    DisplayOrder = 1,
                    ColumnLength = 40,
                    IsRequired = true,
                    ColumnDataType = FileHeaderEntity.DataType.ST
                };
                
                return aFile;
            }
            set { }
        }        
    }
}
