/*
 * Checks typed text against two answer lists. TextInput stores the trimmed text, and TextCheck
 * tries list A before list B, firing the matching clear event. If neither list matches, it fires
 * the failure event and puts init_text back in the label.
 */
using UnityEngine;

public class Gimmic_Keyboard_St07 : MonoBehaviour {

    public UILabel input_label;                                                           //  入力フィールド
    private string input_text;                                                              //  入力された内容を格納
    public string init_text;
    public string[] answer_textA;
    public string[] answer_textB;

    [SerializeField]
    private UnityEngine.Events.UnityEvent clearA;
    [SerializeField]
    private UnityEngine.Events.UnityEvent clearB;
    [SerializeField]
    private UnityEngine.Events.UnityEvent faild;

    public void InitInput()
    {
        // Only the label is cleared; the stored input text stays until the next TextInput call
        // overwrites it.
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

            // List A is tested first, so a string found in both lists triggers only clearA.
            for (int i = 0; i < answer_textA.Length; i++)
            {
                if (input_text == answer_textA[i])
                {
                    if (clearA != null)
                    {
                        clearA.Invoke();
                        return;
                    }
                }
            }
            // As with list A, a match whose event is unassigned does not return, so the search
            // continues and can end in the failure branch.
            for (int j = 0;  j < answer_textB.Length; j++)
            {
                if (input_text == answer_textB[j])
                {
                    if (clearB != null)
                    {
                        clearB.Invoke();
                        return;
                    }
                }
            }
            // On failure the stored input text is kept; only the label is reset, to init_text.
            if (faild != null)
            {
                faild.Invoke();
                input_label.text = init_text;
            }   
    }
}
