/*
 * Gives every renderer listed in AllMat the one material passed to MaterialChange.
 */
using UnityEngine;

public class terroristMaterial : MonoBehaviour
{


    public Renderer[] AllMat;
  
    public void MaterialChange(Material mat)
    {
        foreach(Renderer rend in AllMat) { 
          rend.material = mat;        
        }
    }

   
}
