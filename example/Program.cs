using System;
using Assets.Scripts.Parts;
using UnityEngine;
using Object = UnityEngine.Object;

// Plays the builder scene: runs the first frame, then a command a line from standard input, each
// followed by a frame, until the input ends.
var scene = new BuilderScene();
Host.Frame();
PrintMech();

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    switch (words[0])
    {
        default:
            Console.WriteLine($"unknown command: {words[0]}");
            break;
    }
}

// Each part of the mech and the mount it sits on.
void PrintMech()
{
    foreach (var part in Object.FindObjectOfType<Legs>().GetComponentsInChildren<Part>())
    {
        var mount = part.GetMount();
        var on = mount == null ? "" : $" on {mount.GetComponentInParent<Part>().name}/{mount.name}";
        Console.WriteLine($"{part.name}{on} at {part.transform.position}");
    }
}
