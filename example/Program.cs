using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scene.Build();
Scene.Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        Scene.Act(line);
    }
    catch (Exception e)
    {
        Console.WriteLine(e.Message);
    }
    Scene.Print();
}

// The host's part: builds the scene as a scene file would, then takes the player's typed actions.
public static class Scene
{
    static readonly Type[] managers = { typeof(GlobalGUI), typeof(UI2DManager), typeof(AudioManager), typeof(AdsManager), typeof(DataManager), typeof(GameManager), typeof(InGameManager), typeof(InGameGUI) };

    public static void Build()
    {
        Host.NewScene();
        foreach (Type type in managers)
        {
            Add(type.Name, type);
        }
        foreach (string name in Enum.GetNames<ViewIndex>().Concat(Enum.GetNames<DialogIndex>()))
        {
            Add(name, typeof(View).Assembly.GetType(name) ?? (name == "ShopView" ? typeof(IAPShopView) : name == "TutorialView" ? typeof(HelpView) : typeof(View)));
        }
        Host.Run(0);
    }

    static Component Add(string name, Type type)
    {
        Component component = new GameObject(name).AddComponent(type);
        foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type fieldType = field.FieldType;
            if (fieldType == typeof(GameObject))
            {
                field.SetValue(component, new GameObject(field.Name));
            }
            else if (fieldType.IsArray)
            {
                Array items = Array.CreateInstance(fieldType.GetElementType(), ConfigDataManager.configDailyMission.records.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    items.SetValue(Add(field.Name, fieldType.GetElementType()), i);
                }
                field.SetValue(component, items);
            }
            else if (typeof(Component).IsAssignableFrom(fieldType))
            {
                field.SetValue(component, Add(field.Name, fieldType));
            }
        }
        return component;
    }

    public static void Act(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "claim":
                Button button = ((MenuView)ViewManager.views["MenuView"]).OBJ_DAILY_TASK_PANEL.dailyTaskList[int.Parse(words[1])].BTN_CLAIM;
                if (button.interactable)
                {
                    button.onClick.Invoke();
                }
                break;
            case "escape":
                Host.Run(0, KeyCode.Escape);
                return;
            case "wait":
                Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "open":
                ViewManager.SwitchView(Enum.Parse<ViewIndex>(words[1]));
                break;
            case "set":
                FieldInfo field = typeof(GameManager).GetField(words[1]);
                field.SetValue(SingletonMono<GameManager>.I, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, words[2]) : Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
                break;
            default:
                View view = ViewManager.current;
                MethodInfo handler = view.GetType().GetMethod(words[0]) ?? throw new ArgumentException("No handler " + words[0] + " on " + view.gameObject.name);
                handler.Invoke(view, BindingFlags.DoNotWrapExceptions, null, words.Skip(1).Select(word => (object)int.Parse(word)).ToArray(), null);
                break;
        }
        Host.Run(0);
    }

    public static void Print()
    {
        string over = string.Join(", ", ViewManager.views.Values.Where(v => v != ViewManager.current && v.gameObject.activeSelf).Select(v => v.gameObject.name));
        Console.WriteLine("== {0}{1}  zeni x{2}  scene {3}", ViewManager.current.gameObject.name, over == "" ? "" : " + " + over, SingletonMono<DataManager>.I.zeni, SceneManager.GetActiveScene().name);
        Print(ViewManager.current, "  ");
    }

    static void Print(object owner, string indent)
    {
        foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            switch (field.GetValue(owner))
            {
                case Text text:
                    Console.WriteLine("{0}{1}: {2}", indent, field.Name, text.text);
                    break;
                case GameObject obj:
                    Console.WriteLine("{0}{1}: {2}", indent, field.Name, obj.activeSelf ? "on" : "off");
                    break;
                case Button button:
                    Console.WriteLine("{0}{1}: {2}", indent, field.Name, button.interactable ? "on" : "off");
                    break;
                case Image image:
                    Console.WriteLine("{0}{1}: {2}", indent, field.Name, image.sprite?.name);
                    break;
                case Array items:
                    for (int i = 0; i < items.Length; i++)
                    {
                        Console.WriteLine("{0}{1} {2}:", indent, field.Name, i);
                        Print(items.GetValue(i), indent + "  ");
                    }
                    break;
                case MonoBehaviour part:
                    Console.WriteLine("{0}{1}:", indent, field.Name);
                    Print(part, indent + "  ");
                    break;
            }
        }
    }
}
