/*
 * Runs the game from the console: it builds the scene, steps one frame, then reads commands from
 * standard input until input ends or a quit command arrives. After every command except wait and
 * quit it steps one more frame; wait instead runs the loop for the given number of seconds. Run
 * splits each line into a command word and its argument. Click and set reach objects through
 * GameObject.Find, so they only see active objects with exactly that name. Exceptions thrown by
 * handlers are logged and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the main scene, runs the player loop and takes typed commands in place of
/// mouse clicks, one a line, with a frame after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Build hands the scene to PlayerLoop.Load, and one frame runs before the first command is
        // read.
        Scene.Build();
        PlayerLoop.Frame();
        string line;
        // The loop ends when input closes and ReadLine gives null. A quit command returns from
        // Main instead, after Run has already called Quit, so Quit is called once either way.
        while ((line = Console.ReadLine()) != null)
        {
            if (!Run(line))
            {
                return;
            }
        }
        PlayerLoop.Quit();
    }

    /// <summary>
    /// Runs one command; quit closes the game and answers false.
    /// </summary>
    public static bool Run(string line)
    {
        line = line.Trim();
        // The command is the text before the first space and the argument is everything after it,
        // trimmed. So "set Soundslider = -20" gives command "set" and argument "Soundslider =
        // -20". An empty line gives an empty command, which matches no branch but still runs a
        // frame.
        string command = line.Split(' ')[0];
        string argument = line.Substring(command.Length).Trim();
        if (command == "quit")
        {
            PlayerLoop.Quit();
            return false;
        }
        if (command == "wait")
        {
            // This branch sits outside the try, so a number that does not parse throws out of Run
            // instead of being logged.
            PlayerLoop.Run(float.Parse(argument, CultureInfo.InvariantCulture));
            return true;
        }
        try
        {
            if (command == "click")
            {
                Click(argument);
            }
            else if (command == "set")
            {
                // With no "=" in the argument, IndexOf gives -1 and Substring throws; the catch
                // below logs that like any handler error.
                int equals = argument.IndexOf('=');
                Set(argument.Substring(0, equals).Trim(), argument.Substring(equals + 1).Trim());
            }
            else if (command == "show")
            {
                Show();
            }
            else if (command != "")
            {
                Console.WriteLine("Commands: click NAME, set NAME = VALUE, wait SECONDS, show, quit");
            }
        }
        catch (Exception e)
        {
            // Errors from handlers and from parsing are logged, and the frame below still runs.
            Debug.LogException(e);
        }
        PlayerLoop.Frame();
        return true;
    }

    static void Click(string name)
    {
        GameObject go = GameObject.Find(name);
        // go is tested through Object's bool conversion, so a missing or destroyed object gives no
        // button.
        Button button = go ? go.GetComponent<Button>() : null;
        if (button == null || !button.interactable)
        {
            Console.WriteLine("No active, interactable button named " + name);
            return;
        }
        // Invokes the listeners directly, as a click would, once the checks for a button that is
        // interactable have passed.
        button.onClick.Invoke();
    }

    static void Set(string name, string value)
    {
        // Only the first matching kind is set, in the order input field, slider, dropdown. An
        // object with none of them is left unchanged with no message.
        GameObject go = GameObject.Find(name);
        if (!go)
        {
            Console.WriteLine("No active object named " + name);
        }
        else if (go.GetComponent<InputField>() != null)
        {
            go.GetComponent<InputField>().text = value;
        }
        else if (go.GetComponent<Slider>() != null)
        {
            // Slider values parse with the invariant culture, so "0.5" always uses a dot; dropdown
            // values are option indices.
            go.GetComponent<Slider>().value = float.Parse(value, CultureInfo.InvariantCulture);
        }
        else if (go.GetComponent<Dropdown>() != null)
        {
            go.GetComponent<Dropdown>().value = int.Parse(value);
        }
    }

    /// <summary>
    /// Each active object with something to show, one a line: a button in brackets, a text in
    /// quotes, a sprite in angle brackets, a field's value after "=".
    /// </summary>
    static void Show()
    {
        foreach (GameObject go in PlayerLoop.ActiveObjects())
        {
            // Parts are added in a fixed order: button, text, sprite, then field values.
            var parts = new List<string>();
            if (go.GetComponent<Button>() != null)
            {
                parts.Add(go.GetComponent<Button>().interactable ? "[button]" : "[button, not interactable]");
            }
            if (go.GetComponent<Text>() != null)
            {
                parts.Add("\"" + go.GetComponent<Text>().text + "\"");
            }
            // An Image without a sprite adds nothing.
            if (go.GetComponent<Image>() != null && go.GetComponent<Image>().sprite != null)
            {
                parts.Add("<" + go.GetComponent<Image>().sprite.name + ">");
            }
            if (go.GetComponent<InputField>() != null)
            {
                parts.Add("= " + go.GetComponent<InputField>().text);
            }
            if (go.GetComponent<Slider>() != null)
            {
                parts.Add("= " + go.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture));
            }
            if (go.GetComponent<Dropdown>() != null)
            {
                parts.Add("= " + go.GetComponent<Dropdown>().value);
            }
            // Objects with none of these parts, such as bare panels, print nothing. The News label
            // prints as: News "NEWS: The new Crates are here!"
            if (parts.Count > 0)
            {
                Console.WriteLine(go.name + " " + string.Join(" ", parts));
            }
        }
    }
}
