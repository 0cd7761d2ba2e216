/*
 * Moves lists of TMaterial objects between XML library files and memory, and merges a personal
 * library with a standard one. Reading goes through GiveAllMaterialsFromLibrary, which loads the
 * file into an IXMLNode tree and passes its root element to ReadMaterials. Writing goes through
 * WriteMaterialLibrary or AddNewMaterialInMaterialLibrary, which build a TNativeXml document
 * rooted at GALRETIA_MATERIAL_LIBRARY and fill it with TMaterial.WriteToXMLDoc. Each of these
 * three file operations first sets the global decimal separator to "." and clears the thousand
 * separator, then restores both in a finally block. The merge methods match materials by Name or
 * by TMaterial.Compare and copy standard properties over with Assign.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia;
using Galretia.Units;
using Borland.Vcl.Units;

namespace Galretia
{
    /// <summary>
    /// Summary description for TMatLibOp.
    /// </summary>
    public partial class TMatLibOp
    {

        /// <summary>
        /// Appends one new TMaterial for each child of the node found under "MATERIALS". Entries
        /// already in materialList are kept, and if no MATERIALS child is found the list is left as
        /// it was.
        /// </summary>
        public virtual void ReadMaterials(IXMLNode parentNode, ref TAdvList materialList)
        {
            TMaterial pMaterial;
							
			int i, _para2;

            IXMLNode materialsNode, pMaterialNode;
            bool found = false;
            materialsNode = GeneralTools.GetXMLChildObject(parentNode, "MATERIALS", ref found);
            if (found)
            {
                // The upper bound is read once as child count minus one, so with no children the
                // body never runs.
                for (i = 0, _para2 = materialsNode.GetChildNodes().GetCount() - 1; i <= _para2; i++)
                {
                    // The material is created before its node is fetched, so it is freed rather
                    // than added when the indexed lookup fails.
                    pMaterial = new TMaterial(null);
                    pMaterialNode = GeneralTools.GetXMLChildObjectWithIndex(materialsNode, i, ref found);
                    if (found)
                    {
                        pMaterial.ReadFromXMLDocument(pMaterialNode, false, "");
                        materialList.Add(pMaterial);
                    }
                    else
                    {
                        pMaterial.Free();
                    }
                }
            }
	}

        /// <summary>
        /// Same walk as the IXMLNode overload, but over a TXmlNode tree using NodeCount and
        /// ReadFromXMLDoc; the library loader in this class calls the IXMLNode form.
        /// </summary>
        public virtual void ReadMaterials(GalreTia.TXmlNode parentNode, ref TAdvList materialList)
        {
            TMaterial pMaterial;

            int i, _para2;

            GalreTia.TXmlNode materialsNode, pMaterialNode;
            bool found = false;
            materialsNode = GeneralTools.GetXMLChild(parentNode, "MATERIALS", ref found);
            if (found)
            {
                for (i = 0, _para2 = materialsNode.NodeCount - 1; i <= _para2; i++)
                {
                    pMaterial = new TMaterial(null);
                    pMaterialNode = GeneralTools.GetXMLChildWithIndex(materialsNode, i, ref found);
                    if (found)
                    {
                        pMaterial.ReadFromXMLDoc(pMaterialNode, false, "");
                        materialList.Add(pMaterial);
                    }
                    else
                    {
                        pMaterial.Free();
                    }
                }
            }
        }

        /// <summary>
        /// Writes a "materials" child and one "material" child for each kept entry. An entry is
        /// kept when NotToKeepInLib is false, and keepAllInLib, which defaults to true, keeps every
        /// entry.
        /// </summary>
        public virtual void WriteMaterials(IXMLNode parentNode, ref TAdvList materialList, 
            [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)] bool keepAllInLib)
        {
	TMaterial pMaterial;
							
			int i, _para2;

		IXMLNode materialsNode;
            materialsNode = GeneralTools.SetXMLChildObject(parentNode, "materials", -1);

            // j counts only the written materials, so node indices have no gaps. For example, with
            // four materials, the second one excluded and keepAllInLib false, the other three go
            // to indices 0, 1 and 2.
            int j = 0;

            // The loop runs from 1 to Count, hence the i - 1 when indexing the list.
            for (i = 1, _para2 = materialList.Count; i <= _para2; i++)
		{
		pMaterial = (TMaterial) materialList[i - 1];

                if ((!pMaterial.NotToKeepInLib) || keepAllInLib)
                {
                    //geschreven wordt alle materials die niet uitgesloten zijn.                    
                    j++;
                    IXMLNode pMaterialNode = GeneralTools.SetXMLChildObject(materialsNode, "material", j - 1);
			    pMaterial.WriteToXMLDocument(pMaterialNode);
                }
            }
	}

        /// <summary>
        /// TXmlNode form of the writer, used by WriteMaterialLibrary; it names the container
        /// "MATERIALS", the same name ReadMaterials looks up.
        /// </summary>
        public virtual void WriteMaterials(TXmlNode parentNode, ref TAdvList materialList, [System.Runtime.InteropServices.Optional,
           System.Runtime.InteropServices.DefaultParameterValue(true)] bool keepAllInLib)
        {
            TMaterial pMaterial;
            
            int i, _para2;

            TXmlNode materialsNode;
            materialsNode = GeneralTools.SetXMLChild(parentNode, "MATERIALS", -1);

            int j = 0;

            for (i = 1, _para2 = materialList.Count; i <= _para2; i++)
            {
                pMaterial = (TMaterial)materialList[i - 1];

                if ((!pMaterial.NotToKeepInLib) || keepAllInLib)
                {
                    //geschreven wordt alle materials die niet uitgesloten zijn.                    
                    j++;
                    TXmlNode pMaterialNode = GeneralTools.SetXMLChild(materialsNode, "material", j - 1);
                    pMaterial.WriteToXMLDoc(pMaterialNode);
                }
            }
        }

        /// <summary>
        /// Errors are shown to the user and then rethrown, so a caller that would write the library
        /// back stops before it overwrites the file with a partial list.
        /// </summary>
        public virtual void GiveAllMaterialsFromLibrary(string LibraryFileName, ref TAdvList MaterialList)
        {
            try
            {
                if (SysUtils.FileExists(LibraryFileName))
                {
                    // The current separators are saved before they are changed, so the outer
                    // finally can restore them even if loading throws.
                    string tempSep = SysUtils.DecimalSeparator;
                    string tSep = SysUtils.ThousandSeparator;

                    try
                    {
                        SysUtils.DecimalSeparator = ".";
                        SysUtils.ThousandSeparator = "";

                        // The dialog only serves as a holder for XMLDocument1 and is freed once
                        // reading ends, whether or not it succeeds.
                        TDlgXml dlg = new TDlgXml(null);
                        try
                        {
                            dlg.XMLDocument1.LoadFromFile(LibraryFileName);
                            IXMLNode node = dlg.XMLDocument1.DocumentElement;
                            // Materials are appended to the caller's list, so any entries it
                            // already holds stay ahead of the loaded ones.
                            ReadMaterials(node, ref MaterialList);
                        }
                        finally
                        {
                            dlg.Free();
                        }
                    }
                    finally
                    {
                        SysUtils.DecimalSeparator = tempSep;
                        SysUtils.ThousandSeparator = tSep;
                    }
                }
		else    
		{
            // A missing file is not treated as an error: the message is shown and MaterialList is
            // returned unchanged.
            Dialogs.ShowMessage("No material library file found!");
		}
	}
	catch (Exception e)
	{
        Dialogs.ShowMessage("Problem in GiveAllMaterialsFromLibrary\n\r" + e.Message);
        throw;
	}
}

        /// <summary>
        /// Rebuilds the whole file: it reads every stored material, appends NewMaterial and writes
        /// the full list back. If the library is missing, the file ends up holding only the new
        /// material. Unlike WriteMaterialLibrary, it writes every entry regardless of
        /// NotToKeepInLib.
        /// </summary>
        public virtual void AddNewMaterialInMaterialLibrary(string LibraryFileName, TMaterial NewMaterial)
        {
            TAdvList MaterialList;
            MaterialList = new TAdvList();
            try
            {
                GiveAllMaterialsFromLibrary(LibraryFileName, ref MaterialList);
                MaterialList.Add(NewMaterial);

                String tempSep = SysUtils.DecimalSeparator;
                String tSep = SysUtils.ThousandSeparator;

                try
                {
                    SysUtils.DecimalSeparator = ".";
                    SysUtils.ThousandSeparator = "";

                    TNativeXml xmlDoc;
                    xmlDoc = new TNativeXml("GALRETIA_MATERIAL_LIBRARY");
                    try
                    {
                        TXmlNode materialsNode;
                        materialsNode = GeneralTools.SetXMLChild(xmlDoc.Root, "MATERIALS", -1);

                        int i, _para2;
                        for (i = 1, _para2 = MaterialList.Count; i <= _para2; i++)
                        {
                            TMaterial pMaterial = (TMaterial)MaterialList[i - 1];
                            TXmlNode pMaterialNode = GeneralTools.SetXMLChild(materialsNode, "material", i - 1);
                            pMaterial.WriteToXMLDoc(pMaterialNode);
                        }

                        xmlDoc.XmlFormat = TXmlFormatType.xfReadable;
                        xmlDoc.SaveToFile(LibraryFileName);
                    }
                    finally
                    {
                        xmlDoc.Free();
                    }
                }
                finally
                {
                    SysUtils.DecimalSeparator = tempSep;
                    SysUtils.ThousandSeparator = tSep;
                }

            }
            finally
            {
                // Runs even when reading or saving throws, so the temporary list is released on
                // every path.
                TObjectHelper.Free(MaterialList);
            }
        }

        /// <summary>
        /// For each personal material, finds the first standard material with the same Name and
        /// copies its properties over with Assign. A material with no match instead gets
        /// CompleteSteelParameters with FromPowerConnect. The "" + prefix turns a null Name into an
        /// empty string, so the comparison cannot throw.
        /// </summary>
        public virtual void OverWritePersonalMaterialLibWithStandardProperties(ref TAdvList PersonalMaterialList, 
            TAdvList StandardMaterialList, 
            [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool FromPowerConnect)
	{
		int j, _para2;
		int i;
		bool found;
		// pStandardMaterial keeps the last standard material tested, which is the match whenever
		// found is true.
		TMaterial pMaterial, pStandardMaterial = null;
		
		for (j = 0, _para2 = PersonalMaterialList.Count - 1; j <= _para2; j++)
		{
			pMaterial = (TMaterial) PersonalMaterialList[j];
			found = false;
			
			i = 0;
			while (i < StandardMaterialList.Count && !found)
			{
				pStandardMaterial = (TMaterial) StandardMaterialList[i];
				found = "" + pMaterial.Name == "" + pStandardMaterial.Name;
				i++;
			}
				
			if (found)
			{
			pMaterial.Assign(pStandardMaterial, true);
			}
			else	
			{
			pMaterial.CompleteSteelParameters(FromPowerConnect);
			}
		}
	}
	

        /// <summary>
        /// Appends each standard material whose Name is absent from the personal list, passing the
        /// standard list's own object to Add. Count is re-read on every test, so a name that
        /// appears twice in the standard list is added only once.
        /// </summary>
        public virtual void ExtendPersonalMaterialLibWithNewStandardMaterials(ref TAdvList PersonalMaterialList, 
            TAdvList StandardMaterialList)
	{
		int j, _para2;
        int i;
		bool found;
		TMaterial pMaterial, pStandardMaterial;
		for (j = 0, _para2 = StandardMaterialList.Count - 1; j <= _para2; j++)
		{
			pStandardMaterial = (TMaterial) StandardMaterialList[j];
			found = false;
			
			i = 0;
			while ((i < PersonalMaterialList.Count) && !found)
			{
				pMaterial = (TMaterial) PersonalMaterialList[i];
				found = "" + pStandardMaterial.Name == "" + pMaterial.Name;
				i++;
			}
				
			if (!found)
			{
				PersonalMaterialList.Add(pStandardMaterial);
			}
		}
	}

        /// <summary>
        /// Loads both libraries and refreshes personal entries from matching standard ones. It then
        /// writes the personal file back with the default keepAllInLib, so entries flagged
        /// NotToKeepInLib are kept. Standard materials missing from the personal list are not added
        /// here.
        /// </summary>
        public virtual void OverWriteUserMaterialLibrary(string PersonalMaterialLibraryFileName, string StandardMaterialLibraryFileName, 
            [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool FromPowerConnect)
	{
            TAdvList materialList;
            TAdvList standardMaterialList;

            materialList = new TAdvList();
            GiveAllMaterialsFromLibrary(PersonalMaterialLibraryFileName, ref materialList);

            standardMaterialList = new TAdvList();
            GiveAllMaterialsFromLibrary(StandardMaterialLibraryFileName, ref standardMaterialList);

		OverWritePersonalMaterialLibWithStandardProperties(ref materialList, standardMaterialList, FromPowerConnect);
	
		WriteMaterialLibrary(materialList, PersonalMaterialLibraryFileName);	
	}
	
        /// <summary>
        /// Replaces the file with a fresh document filled through the TXmlNode WriteMaterials. The
        /// separators are restored in the outer finally even if saving throws.
        /// </summary>
        public virtual void WriteMaterialLibrary(TAdvList materialLibrary, string libraryFileName, 
            [System.Runtime.InteropServices.Optional,
           System.Runtime.InteropServices.DefaultParameterValue(true)] bool keepAllInLib)
	{
        string thousandSeparator = SysUtils.ThousandSeparator;
        string decimalSeparator = SysUtils.DecimalSeparator;
        try
        {
            SysUtils.ThousandSeparator = "";
            SysUtils.DecimalSeparator = ".";
            TNativeXml xmlDoc;
            xmlDoc = new TNativeXml("GALRETIA_MATERIAL_LIBRARY");
            try
            {
                WriteMaterials(xmlDoc.Root, ref materialLibrary, keepAllInLib);
                xmlDoc.XmlFormat = TXmlFormatType.xfReadable;
                xmlDoc.SaveToFile(libraryFileName);
            }
            finally
            {
                xmlDoc.Free();
            }
        }
        finally
        {
            SysUtils.ThousandSeparator = thousandSeparator;
            SysUtils.DecimalSeparator = decimalSeparator;
        }
	}

        /// <summary>
        /// Refreshes materialList from the standard library. Each standard material updates the
        /// first entry that Compare accepts; standard materials with no match are collected.
        /// Existing entries are renamed through GetNextName against that collection before it is
        /// appended. Finally the DefaultMaterial flags are reset so that exactly the positions
        /// flagged on entry stay flagged.
        /// </summary>
        public virtual void UpdateStandardMaterials(string standardMaterialLibrary, ref TAdvList materialList)
        {
            int i;
            int j, _para2;
            TMaterial material = null, standardMaterial;
            bool found;
            TAdvList standardMaterials;
            int[] defaultMaterials = new int[0];
            TAdvList newMaterials;
            bool created = false;
            string materialName;

            // Positions are recorded before the list changes, and they stay valid because new
            // materials are only appended at the end.
            for (j = 0, _para2 = materialList.Count - 1; j <= _para2; j++)
            {
                if (((TMaterial)materialList[j]).DefaultMaterial)
                {
                    // The array grows by one for each default material; for flags at positions 0
                    // and 3 it ends as [0, 3].
                    Array.Resize(ref defaultMaterials, (defaultMaterials != null ? defaultMaterials.Length : 0) + 1);
                    defaultMaterials[(defaultMaterials != null ? defaultMaterials.Length : 0) - 1] = j;
                }
            }

            standardMaterials = new TAdvList();
            GiveAllMaterialsFromLibrary(standardMaterialLibrary, ref standardMaterials);

            newMaterials = new TAdvList();

            for (j = 0, _para2 = standardMaterials.Count - 1; j <= _para2; j++)
            {
                standardMaterial = (TMaterial)standardMaterials[j];

                i = 0;
                found = false;
                while (i < materialList.Count && !found)
                {
                    material = (TMaterial)materialList[i];
                    // material keeps the last entry tested, which is the match when found is true;
                    // with an empty list, found stays false and the standard material is collected
                    // as new.
                    found = material.Compare(standardMaterial, true, false, false);
                    i++;
                }

                if (found)
                {
                    material.Assign(standardMaterial, true);
                }
                else
                {
                    newMaterials.Add(standardMaterial);
                }

            }

            // Each existing material takes the name GetNextName returns for its current name,
            // checked against the collected new materials.
            for (j = 0, _para2 = materialList.Count - 1; j <= _para2; j++)
            {
                material = (TMaterial)materialList[j];
                materialName = MaterialLibraryOperations.GetNextName(material.Name, newMaterials, ref created);
                material.Name = materialName;
            }


            for (j = 0, _para2 = newMaterials.Count - 1; j <= _para2; j++)
            {
                materialList.Add(newMaterials[j]);
            }

            // Every flag is cleared, including any carried in by appended standard materials, and
            // then only the recorded positions are set again.
            for (j = 0, _para2 = materialList.Count - 1; j <= _para2; j++)
            {
                ((TMaterial)materialList[j]).DefaultMaterial = false;
            }

            for (j = 0, _para2 = (defaultMaterials != null ? defaultMaterials.Length : 0) - 1; j <= _para2; j++)
            {
                ((TMaterial)materialList[defaultMaterials[j]]).DefaultMaterial = true;
            }
        }

        /// <summary>
        /// File form: loads the user library, merges it as above and writes it back with
        /// keepAllInLib true, which keeps entries flagged NotToKeepInLib.
        /// </summary>
        public virtual void UpdateStandardMaterials(string standardMaterialLibrary, string userMaterialLibrary)
        {
            TAdvList materialList;
            materialList = new TAdvList();
            GiveAllMaterialsFromLibrary(userMaterialLibrary, ref materialList);
            UpdateStandardMaterials(standardMaterialLibrary, ref materialList);
            WriteMaterialLibrary(materialList, userMaterialLibrary);
            
        }
    }
}
