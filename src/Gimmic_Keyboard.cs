/*
 * Checks typed text against a list of accepted answers. TextInput stores the text with trailing
 * newlines, spaces and full-width spaces trimmed. TextCheck fires the clear event on the first
 * exact match; otherwise it fires the failure event and empties the label, the stored text and the
 * input field.
 */
using UnityEngine;

public class Gimmic_Keyboard : MonoBehaviour {

    public UILabel input_label;
    private string input_text;
    public string init_text;
    public string[] answer_text;

    [SerializeField]
    private UnityEngine.Events.UnityEvent clear;
    [SerializeField]
    private UnityEngine.Events.UnityEvent faild;
    public UIInput input;

    public void InitInput()
	{
		input_label.text = string.Empty;
		input_text = string.Empty;
        input.value = string.Empty;
    }

    public void TextInput( string text )
    {
		if( text != null)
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

        // The comparison is exact and case-sensitive. If the clear event is unassigned, a matching
        // answer falls through to the failure branch.
        for (int i = 0; i < answer_text.Length; i++)
        {
            if (input_text == answer_text[i])
            {
                if (clear != null)
                {
                    clear.Invoke();
                    return;
                }
            }
        }

        // The reset below runs only when the failure event is assigned.
        if (faild != null)
        {
            faild.Invoke();
            input_label.text = init_text;
			input_label.text = string.Empty;
			input_text = string.Empty;
            input.value = string.Empty;
        }
    }
}
