/*
 * Pools instances of one prefab under a new container object, which has two child transforms. The
 * constructor builds this hierarchy and creates defaultObjectsCopy inactive copies under the
 * deactive child. GetObject hands out a pooled instance and ReturnObject takes it back. Whether an
 * instance is free is recorded only by which of the two transforms is its parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectsContainer{
    public Transform activeObjectsContainer;
    public Transform deactiveObjectsContainer;
    public GameObject container;
    public GameObject prefab;
    public List<GameObject> objects;
    /// <summary>
    /// fill reads this value during construction, so the pool starts with 20 inactive copies.
    /// </summary>
    public int defaultObjectsCopy = 20;
    
    public ObjectsContainer(GameObject original, GameObject parent){
        
        prefab = original;
        container = new GameObject(prefab.name + "_Container");
        container.transform.parent = parent.transform;
        
        activeObjectsContainer = new GameObject("activeObjects").transform;
        deactiveObjectsContainer = new GameObject("deactiveObjects").transform;
        
        activeObjectsContainer.parent = container.transform;
        deactiveObjectsContainer.parent = container.transform;
        
        // The list must exist before fill adds to it.
        createTable();
        fill();
    }
    private void createTable(){
        objects = new List<GameObject>();
    }
    private void fill(){
        for(int i = 0; i < defaultObjectsCopy; i++){
            objects.Add(GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity));
            // Indexing by i works because the list starts empty, so the i-th Add lands at index i.
            objects[i].transform.parent = deactiveObjectsContainer;
            objects[i].SetActive(false);
        }
    }
    public GameObject GetObject(){
        GameObject temp = findFreeObject();
        temp.SetActive(true);
        return temp;
    }
    public T GetObjectAs<T>(GameObject prefab) where T : Component{
        return GetObject().GetComponent<T>();
    }
    public void ReturnObject(GameObject obj){
        obj.transform.parent = deactiveObjectsContainer;
		obj.transform.position = Vector3.zero;
        obj.SetActive(false);
    }
    private GameObject findFreeObject(){
        for(int i = 0; i < objects.Count; i++){
            // The first instance still parented under deactiveObjectsContainer counts as free,
            // found by a linear scan over the whole list.
            if(objects[i].transform.parent == deactiveObjectsContainer){
                objects[i].transform.parent = activeObjectsContainer;
                return objects[i];
            }
        }
        // When no instance is free, the pool grows by one and returns the new copy.
        objects.Add(GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity));
        return objects[objects.Count -1];
    }
}
