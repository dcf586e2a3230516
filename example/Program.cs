/*
 * Starts the program: builds the scene, then runs the commands read from standard input, one a
 * line: button NAME, click X Y, key NAME N, show.
 */
using System;
using System.Globalization;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var modeChanger = SceneBuilder.Build();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.Length == 0 ? "" : words[0])
    {
        case "":
            break;
        case "button" when words.Length == 2:
            modeChanger.ChangeMode(words[1]);
            break;
        case "click" when words.Length == 3 && float.TryParse(words[1], out var x) && float.TryParse(words[2], out var y):
            SceneBuilder.Click(x, y);
            break;
        case "key" when words.Length == 3 && Enum.TryParse<KeyCode>(words[1], out var key) && int.TryParse(words[2], out var frames):
            SceneBuilder.Key(key, frames);
            break;
        case "show":
            Console.Write(SceneBuilder.Show());
            break;
        default:
            Console.WriteLine("unknown command: " + line);
            break;
    }
}
