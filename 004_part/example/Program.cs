using System;
using UIIronTextBox.Paths;

// Prints the folders that the UIIronTextBox.Paths classes give.
class Example
{
    static void Main()
    {
        // GetValue(null) reads static fields only; an instance field would throw here.
        foreach (Type type in new[] { typeof(IronPythonDirs), typeof(MiscDirs), typeof(Python24Dirs) })
            foreach (var field in type.GetFields())
                Console.WriteLine("{0}.{1} = {2}", type.Name, field.Name, field.GetValue(null));
    }
}
