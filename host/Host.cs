/*
 * Runs one text command at a time against the game as Unity would. Execute splits the line,
 * dispatches on its first word, prints any error instead of throwing, and then runs frames through
 * Settle. Click, Slide and Show see only the windows that Shown reports as visible. Call walks a
 * dotted path by reflection, turning text arguments into values with Convert and callbacks with
 * Printer, and Format renders what comes back. Start must run before the first command, as Program
 * does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Plays Unity's part: puts GameStart in the first scene, turns commands into clicks and calls,
/// runs the frames and prints the screen. After each command it runs frames until the server
/// stand-in has nothing pending, then one second more.
/// </summary>
public static class Host
{
    /// <summary>
    /// Type names given to open and call are looked up in the assembly that holds GameStart.
    /// </summary>
    static readonly Assembly game = typeof(GameStart).Assembly;

    /// <summary>A fresh scene with GameStart in it; the login goes out on the first frame.</summary>
    public static void Start()
    {
        // The resets come before GameStart is created, so its first frame runs against the cleared
        // Player and GameServer.
        Player.Reset();
        GameServer.Reset();
        new GameObject("GameStart").AddComponent<GameStart>();
    }

    /// <summary>
    /// Blank lines and lines starting with # are skipped without echo. Restart and unknown commands
    /// return before Settle and run no frames, while a command that throws still gets its frames
    /// after the error is printed.
    /// </summary>
    public static void Execute(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        Console.WriteLine("> " + line);
        string[] words = Split(line);
        // The raw text after the command word, so a reply keeps its own spacing and quotes.
        string rest = line.Substring(words[0].Length).Trim();
        try
        {
            switch (words[0])
            {
                case "reply": GameServer.SetReply(rest); break;
                case "open": Open(words[1], words.Skip(2).ToArray()); break;
                case "click": Click(words[1], words.Length > 2 ? words[2] : null); break;
                case "slide": Slide(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
                case "show": Show(); break;
                case "call": Call(words[1], words.Skip(2).ToArray()); break;
                case "wait": Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "reconnect": GameServer.Reconnect(); break;
                case "restart": Start(); return;
                case "place": BattleCommands.Place(words); break;
                case "select": BattleCommands.Select(words); break;
                default: Console.WriteLine("unknown command: " + words[0]); return;
            }
        }
        catch (Exception e)
        {
            // Members invoked by reflection wrap what they throw, so the inner exception is
            // printed to show the game's own error type and message.
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }
        Settle();
    }

    static void Settle()
    {
        // Frames run while the server has something pending, capped at 1000 so a reply that never
        // clears cannot loop forever; then one more second runs for timed effects.
        for (int i = 0; i < 1000 && GameServer.Pending; i++) Player.Frame();
        Player.Run(1f);
    }

    static string[] Split(string line)
    {
        // Quoted runs keep their spaces and lose their quotes: click "a b" 1,2 gives click, a b
        // and 1,2.
        return Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
    }

    static void Open(string name, string[] args)
    {
        // Names in the table win over plain reflection, since those windows need arguments or a
        // custom way in.
        if (Openers.table.TryGetValue(name, out var opener))
        {
            opener(args);
            return;
        }
        Type type = game.GetType(name);
        if (type == null || !typeof(WindowBase).IsAssignableFrom(type))
        {
            Console.WriteLine("no window " + name);
            return;
        }
        // openWindow is generic, so it is closed over the found type at run time and given null
        // for its one parameter.
        typeof(UiManager).GetMethod("openWindow").MakeGenericMethod(type).Invoke(UiManager.Instance, new object[] { null });
    }

    /// <summary>The shown windows, top first: the top window and the dialogs over the window under them.</summary>
    static List<WindowBase> Shown()
    {
        var shown = new List<WindowBase>();
        // Walks from the end of the windows list, the top. With windows Main, PetAttr, Dialog,
        // where only Dialog is a dialog, the result is Dialog then PetAttr, and Main is left out.
        foreach (var win in Enumerable.Reverse(UiManager.Instance.windows))
        {
            if (win == null || !win.gameObject.activeInHierarchy) continue;
            shown.Add(win);
            if (!win.isDialog) break;
        }
        return shown;
    }

    static GameObject FindActive(string name)
    {
        foreach (var win in Shown())
        {
            // Searches depth first, the window itself included, top window first, so a name in a
            // dialog hides the same name in the window under it.
            GameObject found = Descendants(win.gameObject).FirstOrDefault(go => go.name == name && go.activeInHierarchy);
            if (found != null) return found;
        }
        return null;
    }

    static IEnumerable<GameObject> Descendants(GameObject top)
    {
        yield return top;
        foreach (Transform child in top.transform)
        {
            foreach (var go in Descendants(child.gameObject)) yield return go;
        }
    }

    /// <summary>A point "x,y" is where the click hit, UICamera.lastHit.point.</summary>
    static void Click(string name, string point)
    {
        // The hit point is set before the checks, so a refused click still leaves it updated; z is
        // always 0.
        if (point != null)
        {
            float[] xy = point.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            UICamera.lastHit.point = new Vector3(xy[0], xy[1], 0);
        }
        if (MaskWindow.isLocked)
        {
            Console.WriteLine("refused: the UI is locked");
            return;
        }
        GameObject go = FindActive(name);
        if (go == null)
        {
            Console.WriteLine("no active object " + name);
            return;
        }
        ButtonBase button = go.GetComponent<ButtonBase>();
        if (button != null && button.isDisable)
        {
            Console.WriteLine("refused: " + name + " is disabled");
            return;
        }
        // Sends OnClick through NGUI's own notify, as a real click would.
        UICamera.Notify(go, "OnClick", null);
    }

    static void Slide(string name, float value)
    {
        GameObject go = FindActive(name);
        UISlider slider = go == null ? null : go.GetComponent<UISlider>();
        if (slider == null)
        {
            Console.WriteLine("no slider " + name);
            return;
        }
        slider.value = value;
    }

    static void Show()
    {
        Console.WriteLine("windows: " + string.Join(" > ", UiManager.Instance.windows
            .Where(w => w != null).Select(w => w.gameObject.activeSelf ? w.name : "(" + w.name + ")")));
        var shown = Shown();
        // Shown gives top first, so it is reversed to print in the same bottom-to-top order as the
        // windows line.
        shown.Reverse();
        foreach (var win in shown) Print(win.gameObject, 1);
    }

    static void Print(GameObject go, int depth)
    {
        // An inactive object hides its whole subtree.
        if (!go.activeInHierarchy) return;
        var sb = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
        Vector3 pos = go.transform.localPosition;
        if (pos != Vector3.zero) sb.Append(string.Format(CultureInfo.InvariantCulture, " @({0},{1})", pos.x, pos.y));
        UILabel label = go.GetComponent<UILabel>();
        // Newlines are escaped to keep one printed line per object.
        if (label != null) sb.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) sb.Append(" sprite=").Append(sprite.spriteName);
        UITexture texture = go.GetComponent<UITexture>();
        if (texture != null && texture.mainTexture != null) sb.Append(" texture=").Append(texture.mainTexture.name);
        UISlider slider = go.GetComponent<UISlider>();
        if (slider != null) sb.Append(" value=").Append(slider.value.ToString(CultureInfo.InvariantCulture));
        ButtonBase button = go.GetComponent<ButtonBase>();
        if (button != null && button.isDisable) sb.Append(" (disabled)");
        Console.WriteLine(sb);
        foreach (Transform child in go.transform) Print(child.gameObject, depth + 1);
    }

    /// <summary>
    /// Calls a public method, or reads a property or field, along a path such as
    /// UserManager.Instance.self: on Type.Instance where there is one, on the port for a port,
    /// else the static one.
    /// </summary>
    static void Call(string path, string[] given)
    {
        string[] parts = path.Split('.');
        // Falls back to the name under the UnityEngine namespace, still looked up in the game
        // assembly.
        Type type = game.GetType(parts[0]) ?? game.GetType("UnityEngine." + parts[0]);
        if (type == null)
        {
            Console.WriteLine("no type " + parts[0]);
            return;
        }
        object target = null;
        bool made = false;
        // A target is found only when the first member isn't static; the index part is cut off, so
        // list[0] looks up list.
        if (Members(type, parts[1].Split('[')[0], BindingFlags.Static).Length == 0)
        {
            if (typeof(BaseFPort).IsAssignableFrom(type)) target = FPortManager.Instance.getFPort(type.Name);
            else target = type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
            // A type with neither, e.g. a row read from a term: a new one, shown after a void call.
            made = target == null && type.GetConstructor(Type.EmptyTypes) != null;
            if (made) target = Activator.CreateInstance(type);
            // Else a type made from one value, e.g. a notice from its sid: the first argument makes it.
            var ctor = type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == 1);
            if (target == null && ctor != null && given.Length > 0)
            {
                target = ctor.Invoke(new[] { Convert(given[0], ctor.GetParameters()[0].ParameterType) });
                given = given.Skip(1).ToArray();
            }
        }
        // While target is null, each step looks up static members of the type; after that,
        // instance members of the value in hand.
        for (int i = 1; i < parts.Length; i++)
        {
            Type on = target == null ? type : target.GetType();
            var flags = target == null ? BindingFlags.Static : BindingFlags.Instance;
            // Only the last member takes the arguments; name[n] goes on with item n of the list it gives.
            string[] named = parts[i].Split('[', ']');
            MemberInfo[] members = Members(on, named[0], flags);
            bool last = i == parts.Length - 1;
            string[] args = last ? given : new string[0];
            // The arguments fill the first parameters; the rest must be optional or callbacks.
            var method = members.OfType<MethodInfo>().FirstOrDefault(m => !m.IsGenericMethodDefinition
                && args.Length <= m.GetParameters().Length
                && m.GetParameters().Skip(args.Length).All(p => p.IsOptional || typeof(Delegate).IsAssignableFrom(p.ParameterType)));
            // A property or field at the end with no arguments is read, but arguments with no
            // fitting method, or a method name with none fitting, fail here.
            if (members.Length == 0 || (last && method == null && (args.Length > 0 || members[0] is MethodInfo)))
            {
                Console.WriteLine("no member " + parts[i] + " on " + on.Name);
                return;
            }
            // A middle step is called as a method only when no property or field shares its name,
            // and then with no arguments.
            if (method != null && (last || members.All(m => m is MethodInfo)))
            {
                ParameterInfo[] ps = method.GetParameters();
                // For M(int a, Action<string> cb, bool b = true) and arguments 3: values 3, a
                // printer named cb, and true; an optional parameter without a default gets null.
                var values = ps.Select((p, k) => k < args.Length ? Convert(args[k], p.ParameterType)
                    : typeof(Delegate).IsAssignableFrom(p.ParameterType) ? Printer(p.ParameterType, p.Name)
                    : p.HasDefaultValue ? p.DefaultValue : null).ToArray();
                object self = target;
                target = method.Invoke(target, values);
                // A void call at the end prints nothing, except the object made here, so the
                // fields the call filled show.
                if (last && method.ReturnType == typeof(void))
                {
                    if (made) Console.WriteLine(Format(self));
                    return;
                }
            }
            else if (members[0] is PropertyInfo property) target = property.GetValue(target);
            else if (members[0] is FieldInfo field) target = field.GetValue(target);
            // list[2] splits into list, 2 and an empty string, so the value read is indexed as an
            // IList at 2.
            if (named.Length > 1) target = ((IList)target)[int.Parse(named[1], CultureInfo.InvariantCulture)];
            // A null in the middle stops the walk; a null at the end is printed as null.
            if (target == null && !last)
            {
                Console.WriteLine(parts[i] + " is null");
                return;
            }
        }
        Console.WriteLine(Format(target));
    }

    static MemberInfo[] Members(Type type, string name, BindingFlags flags)
    {
        // Only public members; FlattenHierarchy also brings in static members declared on base
        // types.
        return type.GetMember(name, flags | BindingFlags.Public | BindingFlags.FlattenHierarchy);
    }

    static object Convert(string text, Type type)
    {
        // Order matters: the int[] and int-constructor cases must come before ChangeType, which
        // could not build them. An enum is parsed by name, a Skill from its sid, and int[] from a
        // list such as 1,2,3; for a delegate the text names the printer.
        if (type == typeof(string)) return text;
        if (type.IsEnum) return Enum.Parse(type, text);
        if (typeof(ErlType).IsAssignableFrom(type)) return GameServer.Parse(text);
        if (type == typeof(skill.model.Skill)) return SkillManagerment.Instance.createSkill(int.Parse(text, CultureInfo.InvariantCulture));
        if (type == typeof(int[])) return text.Split(',').Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        if (typeof(Delegate).IsAssignableFrom(type)) return Printer(type, text);
        if (type.GetConstructor(new[] { typeof(int) }) != null) return Activator.CreateInstance(type, int.Parse(text)); // e.g. a Card from its sid
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>A callback that prints what it receives.</summary>
    static Delegate Printer(Type delegateType, string name)
    {
        MethodInfo invoke = delegateType.GetMethod("Invoke");
        // Builds a delegate matching the type: its parameters are boxed into an object array and
        // passed to Received with the name; a delegate with a return type then returns that type's
        // default, such as false or null.
        var ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
        var args = Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object))));
        Expression body = Expression.Call(typeof(Host).GetMethod(nameof(Received), BindingFlags.NonPublic | BindingFlags.Static), Expression.Constant(name), args);
        if (invoke.ReturnType != typeof(void)) body = Expression.Block(body, Expression.Default(invoke.ReturnType));
        return Expression.Lambda(delegateType, body, ps).Compile();
    }

    static void Received(string name, object[] args)
    {
        // Arguments are formatted at depth 1, so objects show inline in braces.
        Console.WriteLine(name + " received: " + (args.Length == 0 ? "()" : string.Join(", ", args.Select(a => Format(a, 1)))));
    }

    /// <summary>
    /// A value for the screen: an object as its public fields, a list item by item. Values inside
    /// are shown inline, and one level deeper only by their type.
    /// </summary>
    public static string Format(object value, int depth = 0)
    {
        if (value == null) return "null";
        // The checks run in order: a string or ErlType is enumerable, and a dictionary is
        // enumerable too, so each must be caught before the list case.
        if (value is string s) return s;
        if (value is ErlType erl) return GameServer.Format(erl);
        // Numbers and other formattable values use the invariant culture, with a dot as decimal
        // point.
        if (value is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
        if (value is bool || value is UnityEngine.Object || value is Delegate || value.GetType().IsEnum) return value.ToString();
        // Below the second level only the type name is shown, which also stops cycles between
        // objects.
        if (depth > 1) return value.GetType().Name;
        if (value is IDictionary dict)
        {
            var pairs = dict.Keys.Cast<object>().Select(k => Format(k, depth + 1) + ": " + Format(dict[k], depth + 1));
            return depth == 0 ? string.Join("\n", pairs) : "{" + string.Join(", ", pairs) + "}";
        }
        if (value is IEnumerable list)
        {
            var items = list.Cast<object>().Select(o => Format(o, depth + 1)).ToList();
            // At the top a list prints one item a line as [0] item; deeper it stays inline.
            return depth == 0 ? string.Join("\n", items.Select((o, i) => "[" + i + "] " + o)) : "[" + string.Join(", ", items) + "]";
        }
        var fields = value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
        string shown = string.Join(" ", fields.Select(fi => fi.Name + "=" + Format(fi.GetValue(value), depth + 1)));
        // An object with no public fields shows its type name.
        if (fields.Length == 0) shown = value.GetType().Name;
        return depth == 0 ? shown : "{" + shown + "}";
    }
}
