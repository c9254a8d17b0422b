using UnityEngine;

public class ScrollBehaviour : MonoBehaviour
{
    //this script will scroll the texture offset of the material with the specified index

    //the animation rate to the shader on x and y coordinates
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);

    //the material with this index in the material array will be animated
    public int materialIndex = 0;

    //the name of the texture in the shader
    public string textureName = "_MainTex";

    Vector2 uvOffset = Vector2.zero;

    private void LateUpdate()
    {
        uvOffset += (uvAnimationRate * Time.deltaTime);

        if (GetComponent<Renderer>().enabled)
        {
            GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
        }
    }


}
