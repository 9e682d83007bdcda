/*
 * Creates new connection setting option maps from parsed rows, each naming a parent option, a
 * child option and a setting type. All types and options are loaded once up front. Every row is
 * then resolved against those lists by name and saved right away as a new record.
 */
namespace Cytebex.POC.DM.FileIODataMangement
{
	using System.Collections.Generic;
	using System.Linq;
	using Cytebex.POC.Common.DataProvider;
	using Cytebex.POC.Framework;

	class ConSettingOptionMapLoader : BaseDataLoader 
    {
		private List<ConnSettingTypeDO> _SettingTypes;
		private List<ConSettingOptionDO> _SettingOptions;
				
		public override int Load(FileEntity entity) 
        {
			DataAccessor da = new DataAccessor();
			
			_SettingTypes = da.LoadQuery<ConnSettingTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges).ToList();
			_SettingOptions = da.LoadQuery<ConSettingOptionDO>(System.Data.Objects.MergeOption.OverwriteChanges).ToList();

			int count = 0;
			List<BaseDO> optionMaps = new List<BaseDO>();

			foreach (List<string> dr in entity.ContentData) 
            {
				string pName = dr[0];
				string childName = dr[1];
				string typeName = dr[2];

				// A name with no match leaves that reference null; the map is still saved and
				// counted.
				ConSettingOptionDO pDO = _SettingOptions.Where(c => c.Name == pName).FirstOrDefault();
				ConSettingOptionDO cDO = _SettingOptions.Where(c => c.Name == childName).FirstOrDefault();
				ConnSettingTypeDO typeDO = _SettingTypes.Where(c => c.Name == typeName).FirstOrDefault();

				ConSettingOptionMapDO map = new ConSettingOptionMapDO() { ConSettingOptionParent = pDO, ConSettingOptionChild = cDO, ConnSettingType = typeDO };
				map.SetState(DOState.New);
				optionMaps.Add(map);

				da.SaveChanges(map);

				count++;
			}

			return count;
		}
	}
}
