using SimpleJSON;
using UnityEngine;

/// <summary>
/// Texts by number in the device language, read from the Resources text asset "MultiLang".
/// </summary>
public class MultiLang : Singleton<MultiLang>
{
    JSONNode texts;

    void Awake()
    {
        TextAsset textAsset = (TextAsset)Resources.Load("MultiLang");
        texts = JSON.Parse(textAsset.text);
    }

    public string GetText(int num)
    {
        JSONNode text = texts[num.ToString()];
        JSONNode langText = text[Application.systemLanguage.ToString()];
        // 파일에 없는 언어는 영어로 표시
        if (langText == null)
        {
            langText = text["English"];
        }
        return langText.Value;
    }
}
