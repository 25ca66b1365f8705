// What the Unity editor would hold for the scenes: helpers that make objects and set the fields an
// inspector would set.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Build
    {
        /// <summary>A GameObject under the parent with the given components (in that order).</summary>
        public static GameObject Make(string name, Transform parent, params Type[] components)
        {
            var gameObject = new GameObject(name);
            if (parent != null)
                gameObject.transform.SetParent(parent, false);
            foreach (Type type in components)
                gameObject.AddComponent(type);
            return gameObject;
        }

        /// <summary>A UI object: a RectTransform of the given size under the parent.</summary>
        public static GameObject Ui(string name, Transform parent, params Type[] components)
        {
            var gameObject = new GameObject(name, typeof(RectTransform));
            if (parent != null)
                gameObject.transform.SetParent(parent, false);
            ((RectTransform)gameObject.transform).sizeDelta = new Vector2(200, 60);
            foreach (Type type in components)
                gameObject.AddComponent(type);
            return gameObject;
        }

        /// <summary>A button with an Image and a label, plus the given components.</summary>
        public static GameObject Button(string name, Transform parent, string label, params Type[] components)
        {
            GameObject button = Ui(name, parent, typeof(Image), typeof(UnityEngine.UI.Button));
            foreach (Type type in components)
                button.AddComponent(type);
            if (label != null)
                Text(name + "Label", button.transform, label);
            return button;
        }

        public static Text Text(string name, Transform parent, string text)
        {
            var label = Ui(name, parent, typeof(Text)).GetComponent<Text>();
            label.text = text;
            return label;
        }

        /// <summary>A text that a UITextComponent fills: the word in the language, or, for None, the text.</summary>
        public static UITextComponent Label(string name, Transform parent, WordNames word, string text = null)
        {
            return Text(name, parent, text).gameObject.AddComponent<UITextComponent>().Set("_wordName", word).Set("_textContent", text);
        }

        /// <summary>A button with a Label showing the word; a lit one (see Lit) takes the MainButton sprites.</summary>
        public static GameObject WordButton(string name, Transform parent, WordNames word, params Type[] components)
        {
            GameObject button = Button(name, parent, null, components);
            Label(name + "Label", button.transform, word);
            if (button.GetComponent<UISpriteComponrt>() != null)
                button.GetComponent<UISpriteComponrt>().Set("ObjectName", ObjectNmaes.MainButton);
            return button;
        }

        /// <summary>The parts of a highlighted button with a click sound, then the given ones.</summary>
        public static Type[] Lit(params Type[] components)
        {
            return new[] { typeof(UISpriteComponrt), typeof(UIHeilightModule), typeof(UiHeilightComponent), typeof(UIAudioModule) }.Concat(components).ToArray();
        }

        /// <summary>Sets a field by name, as the inspector would, whatever its access.</summary>
        public static T Set<T>(this T target, string field, object value) where T : class
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.SetValue(info.IsStatic ? null : target, value);
                    return target;
                }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }
    }
}
