/*
 * Replaces a TextMesh's authored text with its translation on Awake, turning literal \n into line
 * breaks and optionally uppercasing it.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class TextMeshTranslation : MonoBehaviour
{
	private TextMesh text;

	[SerializeField] private bool caps;

	private void Awake()
	{
		text = GetComponent<TextMesh>();
		text.text = Translator.Translate(text.text).Replace("\\n", "\n");

		if (caps) text.text = text.text.ToUpper();
	}
}
