using UnityEngine;
using UnityEngine.UI;

public class GemBoard : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        GetComponent<Text>().text = PlayerPrefs.GetInt("Gems").ToString();
        // Shown as four digits, e.g. 7 becomes 0007; longer counts are not cut.
        GetComponent<Text>().text = GetComponent<Text>().text.PadLeft(4, '0');
    }
}
