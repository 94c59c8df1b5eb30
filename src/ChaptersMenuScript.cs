using UnityEngine;
using UnityEngine.UI;//UI

public class ChaptersMenuScript : MonoBehaviour
{
    public Chapters[] ChapterNumbers;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
