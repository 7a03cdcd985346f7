/*
 * Reads a player name from a text field, saves it in PlayerPrefs under a fixed key, then fires the
 * Ok event.
 */
using UnityEngine;

public class Name_KeyBoard : MonoBehaviour {

    public UILabel input_label;                                                           //  入力フィールド
    private string input_text;                                                              //  入力された内容を格納
    public string init_text;

    [SerializeField]
    private UnityEngine.Events.UnityEvent Ok;

    public void InitInput()
    {
        input_label.text = string.Empty;
    }

    public void TextInput(string text)
    {
        if (text != null)
        {
            input_text = text.TrimEnd('\n', ' ', '　');
        }
    }

    public void TextCheck()
    {
        if (input_text != null)
        {
            input_text = input_text.TrimEnd('\n', ' ', '　');
        }

        // The text is null only if TextInput never received a non-null string; in that case a
        // fixed default name is stored.
        if(input_text != null)
        {
            // Names are cut to their first eight characters. For example, a 10-character entry
            // keeps characters 0 to 7, and an entry of exactly eight characters is stored
            // unchanged.
            if (input_text.Length >= 8)
            {
                PlayerPrefs.SetString("キャラ名", input_text.Substring(0, 8));
            }
            else
            {
                PlayerPrefs.SetString("キャラ名", input_text);
            }
        }
        else
        {
            PlayerPrefs.SetString("キャラ名", "名無し");
        }

        if (Ok != null)
        {
            Ok.Invoke();
            return;
        }
    }
} 
