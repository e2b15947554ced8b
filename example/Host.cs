/*
 * Turns text command lines into actions on the engine host and writes replies to one TextWriter.
 * Execute splits a line into words and handles quit, show, wait, call and load itself. Every other
 * word goes to Input, where each accepted input command advances exactly one Frame and a refusal
 * comes back as one line of text. Frame steps the engine and, when RealTime is set, sleeps to keep
 * a schedule of one FrameTime per frame, measured by a stopwatch started at construction. Show
 * builds text views of the scene from component state, using reflection for scripts' public
 * fields, and Num, Vec and Colour format numbers the same way under any locale.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The host's devices as commands: keys, mouse, clicks, typing, trigger contacts, time, scene
    /// loads, and the screen printed as text.
    /// </summary>
    public class Host
    {
        /// <summary>
        /// Parsing and formatting use the invariant culture, so the decimal separator is '.'
        /// whatever the machine's locale is.
        /// </summary>
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        /// <summary>
        /// Replies and show results are written here; nothing in this class closes it.
        /// </summary>
        readonly TextWriter output;
        /// <summary>
        /// Runs from construction; its elapsed seconds are the clock that nextFrame is compared
        /// against.
        /// </summary>
        readonly Stopwatch clock = Stopwatch.StartNew();
        /// <summary>
        /// The stopwatch time, in seconds, at which the current frame is due to end. It starts at 0
        /// and grows by FrameTime on each paced frame.
        /// </summary>
        double nextFrame;

        /// <summary>True: frames are paced to real time; false: they run at once.</summary>
        public bool RealTime;

        public Host(TextWriter output)
        {
            this.output = output;
        }

        /// <summary>Runs one frame, waiting for its time when RealTime is set.</summary>
        public void Frame()
        {
            // The engine steps before any pacing, so with RealTime off the frames run back to back
            // with no sleeping.
            EngineHost.Step();
            if (!RealTime)
            {
                return;
            }
            // Pacing follows a running schedule rather than a fixed sleep per frame, so small
            // oversleeps do not add up. For example, with FrameTime 0.02, a frame due at 1.00 s
            // whose step ends at 0.99 s sleeps 0.01 s.
            nextFrame += EngineHost.FrameTime;
            double now = clock.Elapsed.TotalSeconds;
            if (nextFrame > now)
            {
                Thread.Sleep(TimeSpan.FromSeconds(nextFrame - now));
            }
            else if (now - nextFrame > 0.25)
            {
                // Too far behind (a slow frame): start pacing again from now.
                nextFrame = now;
            }
        }

        /// <summary>Runs one command line; false after quit or once the game asked to quit.</summary>
        public bool Execute(string line)
        {
            // A null separator array splits on any whitespace, and RemoveEmptyEntries drops runs
            // of spaces, so "  wait   1 " gives the two words "wait" and "1".
            string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                // A blank line does nothing but still reports whether the game has asked to quit.
                return !EngineHost.QuitRequested;
            }
            // Only the command word is lowercased; object names and arguments keep their case.
            string command = words[0].ToLowerInvariant();
            string answer = null;
            switch (command)
            {
                case "quit":
                    // quit ends the loop at once, without running a frame or checking
                    // QuitRequested.
                    return false;
                case "show":
                    // Both Show overloads return text that already ends in a newline, so it is
                    // written with Write and not WriteLine.
                    output.Write(words.Length > 1 ? Show(words[1]) : Show());
                    break;
                case "wait":
                    if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, Invariant, out float seconds))
                    {
                        answer = "usage: wait SECONDS";
                        break;
                    }
                    // Rounds up to whole frames. The 1e-4 keeps a quotient that lands a hair above
                    // a whole number, such as 50.00001, at 50 frames instead of 51. A zero or
                    // negative wait gives no frames.
                    int frames = (int)Math.Ceiling(seconds / EngineHost.FrameTime - 1e-4);
                    // Stops early if the game asks to quit partway through a wait.
                    for (int i = 0; i < frames && !EngineHost.QuitRequested; i++)
                    {
                        Frame();
                    }
                    break;
                case "call":
                    answer = Call(words);
                    break;
                case "load":
                    if (words.Length < 2)
                    {
                        answer = "usage: load SCENE";
                        break;
                    }
                    // Unlike the input commands, load runs no frame of its own.
                    EngineHost.LoadScene(words[1]);
                    break;
                default:
                    // Input also gets the raw line so that type can take its text with the
                    // original spacing.
                    answer = Input(command, words, line);
                    break;
            }
            // Successful commands leave answer null and print nothing.
            if (answer != null)
            {
                output.WriteLine(answer);
            }
            return !EngineHost.QuitRequested;
        }

        /// <summary>
        /// Calls a public method of a component on the object, as a UnityEvent wired in the Inspector would, for the
        /// methods nothing in the game calls. Arguments: numbers, true/false, x,y for a Vector2, else text.
        /// </summary>
        static string Call(string[] words)
        {
            // Needs at least a name and a method word. With fewer words go stays null and the
            // usage line is returned.
            var go = words.Length > 2 ? EngineHost.Find(words[1]) : null;
            if (go == null)
            {
                return words.Length > 2 ? "unknown object " + words[1] : "usage: call NAME METHOD [ARGS]";
            }
            // Components are tried in GetComponents order. The first one with a public instance
            // method of that name and the same argument count is invoked, and later components are
            // not tried.
            foreach (var component in go.GetComponents<Component>())
            {
                var method = component.GetType().GetMethod(words[2], BindingFlags.Public | BindingFlags.Instance);
                // Only the parameter count decides a match; the argument words are converted
                // afterwards to whatever types the method declares.
                if (method == null || method.GetParameters().Length != words.Length - 3)
                {
                    continue;
                }
                var parameters = method.GetParameters();
                var args = new object[parameters.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    // Arguments start at the fourth word, after call, NAME and METHOD.
                    string word = words[i + 3];
                    Type type = parameters[i].ParameterType;
                    // A ref parameter takes a value of the type it refers to.
                    type = type.IsByRef ? type.GetElementType() : type;
                    // A Vector2 argument is written as x,y with no space, as in "1.5,-2", because
                    // spaces separate words. Every other type goes through Convert.ChangeType with
                    // the invariant culture.
                    args[i] = type == typeof(Vector2)
                        ? new Vector2(float.Parse(word.Split(',')[0], Invariant), float.Parse(word.Split(',')[1], Invariant))
                        : Convert.ChangeType(word, type, Invariant);
                }
                object result = method.Invoke(component, args);
                // Void methods print nothing. Other methods print "METHOD = value", with a float
                // result in Num's short form, for example "Speed = 2.5".
                return method.ReturnType == typeof(void) ? null : words[2] + " = " + (result is float f ? Num(f) : result);
            }
            // Reached when the object exists but no component has a matching method.
            return go.name + " has no method " + words[2] + " taking " + (words.Length - 3) + " arguments";
        }

        /// <summary>The input commands; each runs one frame when accepted. Returns a refusal or null.</summary>
        string Input(string command, string[] words, string line)
        {
            switch (command)
            {
                case "click":
                {
                    var go = words.Length > 1 ? EngineHost.Find(words[1]) : null;
                    if (go == null)
                    {
                        return words.Length > 1 ? "unknown object " + words[1] : "usage: click NAME";
                    }
                    // Button is checked first, so an object with both a Button and a Toggle is
                    // clicked as a button.
                    bool isButton = go.GetComponent<Button>() != null;
                    if (!isButton && go.GetComponent<Toggle>() == null)
                    {
                        return words[1] + " is not clickable";
                    }
                    // A false from the host means the control exists but turned the click down,
                    // which gets a different reply than a missing control.
                    if (!(isButton ? EngineHost.Click(go) : EngineHost.Toggle(go)))
                    {
                        return words[1] + " does not take clicks";
                    }
                    break;
                }
                case "type":
                {
                    var go = words.Length > 1 ? EngineHost.Find(words[1]) : null;
                    if (go == null)
                    {
                        return words.Length > 1 ? "unknown object " + words[1] : "usage: type NAME TEXT";
                    }
                    if (go.GetComponent<InputField>() == null)
                    {
                        return words[1] + " is not an input field";
                    }
                    // The text is the rest of the line after the name.
                    string text = line.TrimStart().Substring(words[0].Length).TrimStart().Substring(words[1].Length).TrimStart();
                    if (!EngineHost.Type(go, text))
                    {
                        return words[1] + " is not interactable";
                    }
                    break;
                }
                case "press":
                case "hold":
                case "release":
                {
                    // Key names match KeyCode names without regard to case. A word that starts
                    // with a digit is refused because Enum.TryParse also accepts numeric values;
                    // digit keys go by their names, such as Alpha5.
                    if (words.Length < 2 || !Enum.TryParse(words[1], true, out KeyCode key) || char.IsDigit(words[1][0]))
                    {
                        return "unknown key " + (words.Length > 1 ? words[1] : "");
                    }
                    // The three commands differ only in which host call receives the key.
                    if (command == "press")
                    {
                        EngineHost.Press(key);
                    }
                    else if (command == "hold")
                    {
                        EngineHost.Hold(key);
                    }
                    else
                    {
                        EngineHost.Release(key);
                    }
                    break;
                }
                case "mouse":
                    // Both deltas parse with the invariant culture; a missing or non-numeric value
                    // gets the usage line.
                    if (words.Length < 3 || !float.TryParse(words[1], NumberStyles.Float, Invariant, out float dx)
                        || !float.TryParse(words[2], NumberStyles.Float, Invariant, out float dy))
                    {
                        return "usage: mouse DX DY";
                    }
                    EngineHost.MouseDelta(dx, dy);
                    break;
                case "mousebutton":
                    // "down" and "up" must be lowercase, because only the command word is
                    // lowercased.
                    if (words.Length < 3 || !int.TryParse(words[1], out int button) || (words[2] != "down" && words[2] != "up"))
                    {
                        return "usage: mousebutton N down|up";
                    }
                    EngineHost.MouseButton(button, words[2] == "down");
                    break;
                case "enter":
                case "exit":
                {
                    if (words.Length < 3)
                    {
                        return "usage: " + command + " TRIGGER OTHER";
                    }
                    // Both objects are looked up before the check, so when both are missing the
                    // reply names the trigger.
                    var trigger = EngineHost.Find(words[1]);
                    var other = EngineHost.Find(words[2]);
                    if (trigger == null || other == null)
                    {
                        return "unknown object " + (trigger == null ? words[1] : words[2]);
                    }
                    if (!(command == "enter" ? EngineHost.TriggerEnter(trigger, other) : EngineHost.TriggerExit(trigger, other)))
                    {
                        // A false from the host becomes a reply that spells out what a contact
                        // needs.
                        return "no contact: both need to be active with an enabled collider, " + words[1] + "'s a trigger";
                    }
                    break;
                }
                default:
                    // Echoes the command word in its original case.
                    return "unknown command " + words[0];
            }
            // Reached only after an input command is accepted; every refusal returns before this
            // point and runs no frame.
            Frame();
            return null;
        }

        /// <summary>The screen: active texts, buttons, input fields, images, sliders, toggles, cursor and screen size.</summary>
        public string Show()
        {
            var text = new StringBuilder();
            // Goes through EngineHost.Objects in order and skips any object that is inactive
            // itself or under an inactive parent.
            foreach (var go in EngineHost.Objects)
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (var component in go.GetComponents<Component>())
                {
                    string state = UiState(component);
                    // For a Behaviour the component itself must also be enabled, so a disabled
                    // Text on an active object is left out.
                    if (state != null && (!(component is Behaviour behaviour) || behaviour.enabled))
                    {
                        text.Append(go.name).Append(": ").AppendLine(state);
                    }
                }
            }
            // Immediate-mode GUI draws follow the scene objects, one line each with the rect as x,
            // y, width and height. A draw with a null image shows as "texture".
            foreach (var (position, image) in EngineHost.GuiDraws)
            {
                text.Append("GUI: ").Append(image != null ? image.name : "texture").Append(" at (").Append(Num(position.x)).Append(", ")
                    .Append(Num(position.y)).Append(", ").Append(Num(position.width)).Append(", ").Append(Num(position.height)).AppendLine(")");
            }
            // The cursor and screen lines always close the listing, even when nothing else is
            // shown.
            text.Append("Cursor: ").Append(Cursor.lockState).Append(Cursor.visible ? ", visible" : ", hidden").AppendLine();
            text.Append("Screen: ").Append(Screen.width).Append('x').Append(Screen.height).AppendLine(Screen.fullScreen ? ", fullscreen" : ", windowed");
            return text.ToString();
        }

        /// <summary>One object: active, position, angles, animator parameters and its components' state.</summary>
        public string Show(string name)
        {
            var go = EngineHost.Find(name);
            if (go == null)
            {
                // Ends in a newline like the normal result, because Execute writes it without
                // adding one.
                return "unknown object " + name + Environment.NewLine;
            }
            var text = new StringBuilder();
            // Prints both activeInHierarchy and activeSelf, since an object can be active itself
            // yet hidden by an inactive parent.
            text.Append(name).Append(": active ").Append(go.activeInHierarchy).Append(" (self ").Append(go.activeSelf).Append(")")
                .Append(", position ").Append(Vec(go.transform.position)).Append(", angles ").Append(Vec(go.transform.eulerAngles)).AppendLine();
            foreach (var component in go.GetComponents<Component>())
            {
                text.Append("  ").Append(component.GetType().Name);
                if (component is Behaviour behaviour)
                {
                    text.Append(behaviour.enabled ? " enabled" : " disabled");
                }
                // UI state takes priority, and only components with none fall back to OtherState.
                // A null or empty state leaves just the type name and the enabled flag.
                string state = UiState(component) ?? OtherState(component);
                if (!string.IsNullOrEmpty(state))
                {
                    text.Append(": ").Append(state);
                }
                text.AppendLine();
            }
            return text.ToString();
        }

        /// <summary>
        /// Gives a one-line description of a UI component, or null for anything else. Cases are
        /// tested in order, and the first type that matches wins.
        /// </summary>
        static string UiState(Component component)
        {
            switch (component)
            {
                case Text label:
                    return "text \"" + label.text + "\" " + Colour(label.color);
                case Button button:
                    return "button, " + (button.interactable && button.isActiveAndEnabled ? "takes clicks" : "no clicks");
                case InputField field:
                    // A password field shows one asterisk per character, so its length is visible
                    // but its text is not.
                    string content = field.contentType == InputField.ContentType.Password ? new string('*', field.text.Length) : field.text;
                    return "input \"" + content + "\" (" + field.contentType + "), " + (field.interactable ? "interactable" : "locked");
                case Image image:
                    // Alpha is read from the canvas renderer, which can differ from the alpha of
                    // the image's own colour.
                    return "image " + Colour(image.color) + ", fill " + Num(image.fillAmount) + ", alpha " + Num(image.canvasRenderer.GetAlpha());
                case Slider slider:
                    return "slider " + Num(slider.value) + " (" + Num(slider.minValue) + ".." + Num(slider.maxValue) + ")";
                case Toggle toggle:
                    return "toggle " + (toggle.isOn ? "on" : "off") + ", " + (toggle.interactable ? "interactable" : "locked");
                default:
                    return null;
            }
        }

        /// <summary>
        /// Describes components that are not UI. Transform returns null because the position and
        /// angles are already on the header line, and any unlisted type falls back to a dump of its
        /// public fields.
        /// </summary>
        static string OtherState(Component component)
        {
            switch (component)
            {
                case Animator animator:
                    var parameters = new StringBuilder();
                    // Each parameter is split into a name and a value and joined as "name=value",
                    // separated by commas; float values use Num.
                    foreach (var (name, value) in animator.Parameters)
                    {
                        parameters.Append(parameters.Length > 0 ? ", " : "").Append(name).Append('=')
                            .Append(value is float f ? Num(f) : value);
                    }
                    return parameters.ToString();
                case MeshFilter filter:
                    // The instance id tells apart meshes that share a name, so a swap to another
                    // mesh with the same name still shows.
                    return filter.sharedMesh != null ? "mesh \"" + filter.sharedMesh.name + "\" #" + filter.sharedMesh.GetInstanceID() : "no mesh";
                case Light light:
                    return "intensity " + Num(light.intensity);
                case AudioSource audio:
                    return "pitch " + Num(audio.pitch);
                case CharacterController controller:
                    return (controller.enabled ? "enabled" : "disabled") + ", grounded " + controller.isGrounded + ", velocity " + Vec(controller.velocity);
                // CharacterController derives from Collider, so its case has to come first to get
                // the fuller line; this case covers every other collider.
                case Collider collider:
                    return (collider.enabled ? "enabled" : "disabled") + (collider.isTrigger ? ", trigger" : "");
                case Transform:
                    return null;
                default:
                    return PublicFields(component);
            }
        }

        /// <summary>A game script's public fields of plain types.</summary>
        static string PublicFields(object component)
        {
            var text = new StringBuilder();
            foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var type = field.FieldType;
                object value = field.GetValue(component);
                // Only primitives, enums, strings and Vector3 print as values. Of the remaining
                // field types, only GameObject and ScriptableObject fields are shown, and all
                // others are skipped.
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector3))
                {
                    text.Append(text.Length > 0 ? ", " : "").Append(field.Name).Append('=')
                        .Append(value is float f ? Num(f) : value is Vector3 v ? Vec(v) : value);
                }
                else if (type == typeof(GameObject))
                {
                    var target = value as GameObject;
                    // A GameObject field prints the target's name, or "null" when the field is
                    // empty.
                    text.Append(text.Length > 0 ? ", " : "").Append(field.Name).Append('=').Append(target != null ? target.name : "null");
                }
                else if (value is ScriptableObject asset && asset != null)
                {
                    // An asset's own plain fields, e.g. the zone's progress flags.
                    text.Append(text.Length > 0 ? ", " : "").Append(field.Name).Append(" {").Append(PublicFields(asset)).Append('}');
                }
            }
            return text.ToString();
        }

        static string Num(float value)
        {
            // Up to three decimals with no trailing zeros: 2 gives "2", 1.5 gives "1.5", and
            // 0.12345 gives "0.123".
            return value.ToString("0.###", Invariant);
        }

        static string Vec(Vector3 v)
        {
            return "(" + Num(v.x) + ", " + Num(v.y) + ", " + Num(v.z) + ")";
        }

        /// <summary>
        /// A colour gets a name only when all four channels exactly equal one of the listed
        /// constants. For example (1, 0, 0, 1) prints as "red", but (1, 0, 0, 0.5) prints as
        /// "rgba(1, 0, 0, 0.5)".
        /// </summary>
        static string Colour(Color c)
        {
            (string name, Color colour)[] named =
            {
                ("white", Color.white), ("black", Color.black), ("red", Color.red), ("green", Color.green),
                ("blue", Color.blue), ("cyan", Color.cyan), ("yellow", Color.yellow), ("clear", Color.clear),
            };
            foreach (var (name, colour) in named)
            {
                if (c.r == colour.r && c.g == colour.g && c.b == colour.b && c.a == colour.a)
                {
                    return name;
                }
            }
            return "rgba(" + Num(c.r) + ", " + Num(c.g) + ", " + Num(c.b) + ", " + Num(c.a) + ")";
        }
    }
}
