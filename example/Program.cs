/*
 * Reads text commands and drives a BuilderScene with them, printing what each one changed.
 * Commands act through the scene's input actions, menu buttons, icon maker or a TextMeshPro
 * validator, and most of them then run one Host.Frame so that Start and Update run before anything
 * is read back. The printers reach the mech through the first active Legs component, so one must
 * exist when they run, or the call throws.
 */
using System;
using System.Linq;
using Assets.Scripts.Parts;
using TMPro;
using UnityEngine;
using Object = UnityEngine.Object;

// Plays the builder scene: runs the first frame, then a command a line from standard input, each
// followed by a frame, until the input ends or the game quits.
var scene = new BuilderScene();
bool quitting = false;
// The flag is checked before each next line is read, so a quit command ends the loop after its own
// frame and any later input is left unread.
Application.quitting += () => quitting = true;
Host.Frame();
PrintMech();

string line;
while (!quitting && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    // A missing word throws IndexOutOfRangeException and a word that is not a number throws
    // FormatException, and either one ends the program.
    float Number(int index) => float.Parse(words[index]);
    switch (words[0])
    {
        case "click":
            scene.Click(Number(1), Number(2));
            Host.Frame();
            PrintSelection();
            break;
        case "button":
            if (!scene.ClickButton(words[1])) Console.WriteLine($"no button {words[1]}_Button is shown");
            Host.Frame();
            PrintMech();
            PrintSelection();
            break;
        case "quit":
            // Quit is pressed and released before the frame, yet triggered stays true during that
            // frame's Update. It compares the frame of the press with Time.frameCount, which Frame
            // raises only at its end.
            BuilderScene.Tap(scene.Quit, 1f);
            Host.Frame();
            break;
        case "rotate":
            BuilderScene.Tap(scene.Rotate, new Vector2(Number(1), Number(2)));
            Host.Frame();
            var view = scene.Camera.transform;
            Console.WriteLine($"camera at {view.position}, {Vector3.Distance(view.position, BuilderScene.CameraTarget):F2} from its target, angles {view.eulerAngles}");
            break;
        case "move":
            // Move stays pressed across frames until a 0 0 command releases it, and only the first
            // press after a release fires started.
            if (Number(1) == 0f && Number(2) == 0f) scene.Move.Release();
            else scene.Move.Press(new Vector2(Number(1), Number(2)));
            Host.Frame();
            Console.WriteLine($"animator x {scene.Animator.GetFloat("x"):F2}, y {scene.Animator.GetFloat("y"):F2}");
            break;
        case "wheel":
            scene.Wheel.transform.position = new Vector3(Number(1), Number(2), Number(3));
            Host.Frame();
            Console.WriteLine($"wheel turned {scene.WheelTurn:F2} degrees about x");
            break;
        case "icon":
            // No frame runs after icon or sprite, so only the IconMaker calls themselves change
            // what is printed.
            var texture = scene.Icons.CreateTexture();
            Console.WriteLine($"texture {texture.width}x{texture.height} of {scene.Icons.GetItemName()}, now at {scene.IconItem.transform.position}, angles {scene.IconItem.transform.eulerAngles}");
            break;
        case "sprite":
            var sprite = scene.Icons.CreateSprite();
            Console.WriteLine($"sprite {sprite.rect.width}x{sprite.rect.height}, pivot {sprite.pivot}");
            break;
        case "digits":
        case "phone":
            // As a TextMeshPro input field does: each typed character goes to the validator.
            TMP_InputValidator validator = words[0] == "digits" ? new TMP_DigitValidator() : new TMP_PhoneNumberValidator();
            string text = "";
            int caret = 0;
            foreach (var ch in words.Length > 1 ? words[1] : "")
            {
                // A returned char 0 is read as refused. Text and caret go by ref, so each accepted
                // character carries into the next call.
                var taken = validator.Validate(ref text, ref caret, ch) != (char)0;
                Console.WriteLine($"{ch} {(taken ? "taken" : "refused")}: \"{text}\", caret {caret}");
            }
            break;
        default:
            Console.WriteLine($"unknown command: {words[0]}");
            break;
    }
}
if (quitting) Console.WriteLine("quit");

// Each part of the mech, the mount it sits on, and where it is in the world and on the screen.
void PrintMech()
{
    foreach (var part in Object.FindObjectOfType<Legs>().GetComponentsInChildren<Part>())
    {
        var mount = part.GetMount();
        var on = mount == null ? "" : $" on {mount.GetComponentInParent<Part>().name}/{mount.name}";
        var screen = scene.Camera.WorldToScreenPoint(part.transform.position);
        Console.WriteLine($"{part.name}{on} at {part.transform.position}, screen ({screen.x:F0}, {screen.y:F0})");
    }
}

void PrintSelection()
{
    var outlined = Object.FindObjectOfType<Legs>().GetComponentsInChildren<Outline>().Where(o => o.enabled).Select(o => o.name);
    Console.WriteLine($"selected: {(scene.SelectedPart == null ? "none" : scene.SelectedPart.name)}; outlined: {string.Join(", ", outlined)}; panel: {scene.ShownPanel?.name ?? "none"}");
}
