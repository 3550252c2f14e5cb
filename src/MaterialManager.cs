/*
 * Takes property copies of each level and obstacle material in Awake, before other scripts run
 * their Start. In OnDestroy it writes those copies back into the public list slots at the same
 * index.
 */
using UnityEngine;
using System.Collections.Generic;

public class MaterialManager : MonoBehaviour {

    public List<Material> levelMaterialList;
    public List<Material> obstacleMaterialList;

    private List<Material> clonedLevelMaterialList;
    private List<Material> clonedObstacleMaterialList;

    void Awake()
    {
        
        // The copies are stored in parallel lists, so index i of a copy list matches index i of
        // its source list.
        clonedLevelMaterialList = new List<Material>();
        clonedObstacleMaterialList = new List<Material>();
        
        //clone lists to prevent instancing
        for (int i = 0; i < levelMaterialList.Count; i++)
        {           
            CloneToList(levelMaterialList[i], clonedLevelMaterialList);
        }

        for (int i = 0; i < obstacleMaterialList.Count; i++)
        {
            CloneToList(obstacleMaterialList[i], clonedObstacleMaterialList);
        }
    }

    void CloneToList(Material material, List<Material> materialList)
    {
        // The Material constructor copies the source material's properties into a new instance.
        // Later changes to the source don't reach this copy.
        materialList.Add(new Material(material));
    }

    void OnDestroy()
    {
        RestoreMaterials(clonedLevelMaterialList, levelMaterialList);
        RestoreMaterials(clonedObstacleMaterialList, obstacleMaterialList);
    }

    void RestoreMaterials(List<Material> clonedList, List<Material> actualList)
    {
        // This replaces list entries and leaves the material objects themselves untouched. It
        // relies on actualList still having at least as many entries as it had in Awake.
        for (int i = 0; i < clonedList.Count; i++)
        {            
            actualList[i] = clonedList[i];
        }       
    }
}
