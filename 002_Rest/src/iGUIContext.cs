using System;
using System.Reflection;
using UnityEngine;
using iGUI;

/// <summary>
/// A class to dictate what elements will be in a scene.
/// </summary>
public class iGUIContext : MonoBehaviour
{
    public TextAsset ManualCodeFile;

    public void Setup()
    {
        if (ManualCodeFile == null) { return; }

        SetupElements(ManualCodeFile);
    }

    // If there's an implementation for the current element set, constructs and assigns entries.
    private void SetupElements(TextAsset manualCodeFile)
    {
        Elements elments = ApplyManualCodeFile(manualCodeFile);

        if (elments == null) { return; }

        // Now iterate through each variable and assign it based on its type.
        FieldInfo[] fields = elments.GetType().GetFields();
        foreach (FieldInfo f in fields)
        {
            // Skip private fields
            if (!f.IsPublic) { continue; }

            // Get reference, and set on the elements, if the reference exists.
            iGUIElement element = FindElementReference(f.FieldType, f.Name);

            // Skip null elements (they don't exist)
            if (element == null) { continue; }

            // Set on object.
            f.SetValue(elments, element);
        }
    }

    private Elements ApplyManualCodeFile(TextAsset manualCodeFile)
    {
        // Exit out if required
        if (manualCodeFile == null) { return null; }

        // Strip previous instance of elements
        var existingElements = gameObject.GetComponents<Elements>();
        foreach (var existingElement in existingElements)
        {
            // DestroyImmediate removes the old component at once, so only the new one exists after
            // this call.
            DestroyImmediate(existingElement);
        }

        // Now we can add the required element
        Type codeType = Type.GetType(manualCodeFile.name);
        // The text asset's name must resolve through Type.GetType to a component type.
        Component addedComponent = gameObject.AddComponent(codeType);
        var elementsInstance = addedComponent as Elements;

        if (elementsInstance == null)
        {
            // Clear it up, as the type might not actually derive from Elements.
            DestroyImmediate(addedComponent);
            // A component whose type is not an Elements is destroyed again, and the binding is
            // skipped.
            return null;
        }

        return elementsInstance;
    }

    /// <summary>
    /// Searches through this component's GameObject's hierarchy and finds the iGUI element
    /// with a matching variable name and type.
    /// </summary>
    private iGUIElement FindElementReference(Type iguiType, string variableName)
    {
        // An element matches only on its exact runtime type, so subclasses are not matched. When
        // names repeat, the first match in hierarchy order wins.
        var availableElements = gameObject.GetComponentsInChildren<iGUIElement>();
        foreach (var element in availableElements)
        {
            if (variableName == element.variableName && iguiType == element.GetType())
            {
                return element;
            }
        }
        return null;
    }
}
