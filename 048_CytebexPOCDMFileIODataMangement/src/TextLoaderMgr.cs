/*
 * Loads configuration data folders into the database by folder name. Each public method calls
 * LoadData on one or more folders under the configuration path, in a fixed order. LoadData gathers
 * the .txt and .csv files of a folder and hands them to the inherited LoadData overload, while the
 * overrides supply the text processor and parser. Both constructors store the path in a static
 * field and then run _Init, which builds every folder path from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.FileIODataMangement
{
public class TextLoaderMgr : UploadMgr
{
	public TextLoaderMgr()
	{
		_ConfigPath = ConfigurationPath.Path;
		_Init();
	}

	public TextLoaderMgr(string configPath)
	{
		_ConfigPath = configPath;
		_Init();
	}

	private string _InitFilePath;
	private string _DBCustSetupDataPath;
	private string _DBCustProdSimDataPath;
	private string _DBLiveDemoSetupDataPath;
	private string _DBAutoSimDataPath;
	/// <summary>
	/// Static, so constructing another instance with a different path changes the base used by
	/// every instance's folder-name methods.
	/// </summary>
	private static string _ConfigPath;
	private string _DBCanA;

	/// <summary>
	/// These initializers run before the constructor body sets _ConfigPath, so _Init assigns both
	/// paths again from the current value.
	/// </summary>
	private string _ConnectivitySetupPath = _ConfigPath +@"\DBConnectivitySetup";
	private string _ConnectivityProdSimPath = _ConfigPath + @"\DBConnectivityProdSim";

	public void LoadAll()
	{
		// Folders load in the listed order, each one fully before the next starts.
		LoadData(_InitFilePath);
		LoadData(_DBCustSetupDataPath);
		LoadData(_DBCustProdSimDataPath);
	}

	public void LoadAllWithCanA()
	{
		LoadData(_DBCustSetupDataPath);
		LoadData(_DBCustProdSimDataPath);
		LoadData(_DBCanA);
	}
	public void LoadAllWithDynCanData(string cannedFolderName)
	{
		LoadData(_InitFilePath);
		LoadData(_DBCustSetupDataPath);
		LoadData(_DBCustProdSimDataPath);

		// The folder path is built with a backslash separator: base cfg and name Demo give
		// cfg\Demo.
		String dynCanFolder = _ConfigPath + @"\" + cannedFolderName;
		Console.WriteLine("Dynamic canned data folder: {0}", dynCanFolder);
		LoadData(dynCanFolder);
	}

	public void LoadOnlyDynCanData(string cannedFolderName)
	{
		String dynCanFolder = _ConfigPath + @"\" + cannedFolderName;
		Console.WriteLine("Dynamic canned data folder: {0}", dynCanFolder);
		LoadData(dynCanFolder);
	}


	public void LoadDFData(string dfFolderName)
	{
		String dfFolder = _ConfigPath + @"\" + dfFolderName;
		Console.WriteLine("Dragonfly data folder: {0}", dfFolder);
		LoadData(dfFolder);
	}

	public void LoadMyConfig(string folderName)
	{
		String myFolder = _ConfigPath + @"\" + folderName;
		Console.WriteLine("Dynamic canned data folder: {0}", myFolder);
		LoadData(myFolder);
	}

	/// <summary>
	/// Same as the one-argument form, except that the extra folder is taken under configPath; the
	/// first three folders still come from the stored path.
	/// </summary>
	public void LoadAllWithDynCanData(string cannedFolderName, string configPath)
	{
		LoadData(_InitFilePath);
		LoadData(_DBCustSetupDataPath);
		LoadData(_DBCustProdSimDataPath);

		String dynCanFolder = configPath + @"\" + cannedFolderName;
		Console.WriteLine("Dynamic canned data folder: {0}", dynCanFolder);
		LoadData(dynCanFolder);
	}


	public void LoadCanAOnly()
	{
		// sequence the files to be loaded step by step.
		LoadData(_DBCanA);
	}

	public void LoadInitDBOnly()
	{
		// sequence the files to be loaded step by step.
		LoadData(_InitFilePath);
	}

	public void LoadOnlyInitDBData()
	{
		LoadData(_InitFilePath);
	}
	public void LoadInitAndCustSetupData()
	{
		LoadData(_InitFilePath);
		LoadData(_DBCustSetupDataPath);
	}

	public void LoadInitAndAutoSimData()
	{
		LoadData(_InitFilePath);
		LoadData(_DBAutoSimDataPath);
	}

	public void LoadCustProdOnly()
	{
		LoadData(_DBCustSetupDataPath);
		LoadData(_DBCustProdSimDataPath);
	}

	public void LoadSetupAndProddata4Connectivity()
	{
		LoadData(_ConnectivitySetupPath);
		LoadData(_ConnectivityProdSimPath);
	}
	#region Override Methods.
	public override IDataProcessor GetDataProcessor()
	{
		return new TextDataProcessor();
	}

	public override IDataParser GetDataParser()
	{
		return new FileParser();
	}
	#endregion


	public void LoadLiveDemoSetup()
	{
		LoadData(_InitFilePath);
		LoadData(_DBLiveDemoSetupDataPath);
	}

	public void TestLoad()
	{
		String initFolderPath = _ConfigPath + @"\DBInitData_test";
		LoadData(initFolderPath);
	}

	internal void LoadData(String dataFolderName)
	{
		// .csv files are found by pattern and .txt files by substring, so a name such as a.txt.bak
		// is also picked up. A missing folder makes Directory.GetFiles throw
		// DirectoryNotFoundException.
		var xlsFiles = Directory.GetFiles(dataFolderName, "*.csv");
		var files = Directory.GetFiles(dataFolderName).Where(c => c.Contains(".txt")).ToList();
		foreach (var eachFile in xlsFiles)
		{
			files.Add(eachFile);
		}
		// Text files are listed before csv files.
		string[] file = files.ToArray();

		Console.WriteLine("total files to load from folder: {0}, {1}",
			dataFolderName,
			file.Length, file.Length);
		LoadData(file);
	}

	/// <summary>
	/// Needs MetaInfoData set on every entity, or reading FileNameBase throws.
	/// </summary>
	internal void PrintLoadOrder(List<FileEntity> entities)
	{
		foreach (var eachEntity in entities)
		{
			Console.WriteLine("fileName={0}/loadOrder={1}", eachEntity.MetaInfoData.FileNameBase,
				eachEntity.LoadOrder);
		}
	}

	/// <summary>
	/// Must run after _ConfigPath is set, because every folder path is a fixed subfolder name
	/// appended to it.
	/// </summary>
	private void _Init()
	{
		_InitFilePath = _ConfigPath + @"\DBInitData";
		_DBCustSetupDataPath = _ConfigPath + @"\DBCustSetupData";
		_DBCustProdSimDataPath = _ConfigPath + @"\DBCustProdSimData";
		_DBLiveDemoSetupDataPath = _ConfigPath + @"\DBLiveDemoSimData";
		_DBAutoSimDataPath = _ConfigPath + @"\DBAutoSimData";
		_DBCanA = _ConfigPath + @"\record_CanA";
		_ConnectivitySetupPath = _ConfigPath + @"\DBConnectivitySetup";
		_ConnectivityProdSimPath = _ConfigPath + @"\DBConnectivityProdSim";
	}
}
}
