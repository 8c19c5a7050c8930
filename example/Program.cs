// The start: plays the engine's part for one match on the stand-in engine. It loads the match
// that Scenes builds, feeds both controllers and the contacts Unity's physics would report,
// and prints what the screen shows as it changes. Every outcome comes from the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    const float Frame = 1f / 60, Radius = 0.5f;
    static float clock, held;
    static GameObject canvas;
    static Dictionary<Text, string> shown = new Dictionary<Text, string>();
    static HashSet<string> seen = new HashSet<string>();
    static HashSet<(HitBox, GameObject)> touching = new HashSet<(HitBox, GameObject)>();

    static void Main()
    {
        Scenes.Register();
        //The players, as CharDisplayer.finalizeChars hands them on
        GameSettings.One_player = Scenes.Ace;
        GameSettings.Two_player = Scenes.Duke;
        Host.Load("Match");
        while (clock < 600)
        {
            GameObject[] players = Scenes.Players();
            if (players.Length == 2)
            {
                //Player one wins rounds one and three, player two round two
                int attacker = RoundCounter.Round == 2 ? 1 : 0;
                Controls(players[attacker], players[1 - attacker]);
            }
            Host.Step(Frame);
            clock += Frame;
            Contacts(players);
            Show();
            if (RoundEnd.winDisWinner && shown.Any(s => s.Key.gameObject.name == "Winner" && s.Value != "WINNER: "))
            {
                Console.WriteLine($"The winner is {RoundEnd.winDisWinner.GetComponent<DisplaySprite>().displayName}, player {RoundEnd.winDisWinner.GetComponent<PlayerID>().Number}");
                return;
            }
        }
        Console.WriteLine("No winner");
    }

    //Walk up to the other player, charge the attack, then release it
    static void Controls(GameObject attacker, GameObject target)
    {
        string n = attacker.GetComponent<PlayerID>().Number.ToString();
        Vector3 gap = target.transform.position - attacker.transform.position;
        bool ready = !target.GetComponent<PlayerStates>().launched && gap.magnitude < 20;
        bool walk = ready && gap.magnitude > 2f;
        Host.Axis(n + "_horizontal", walk ? gap.x / gap.magnitude : 0);
        Host.Axis(n + "_vertical", walk ? gap.y / gap.magnitude : 0);
        held = ready && !walk && held < 0.6f ? held + Frame : 0;
        Host.Button(n + "_attack", held > 0);
    }

    //Walls bounce the players back; a hitbox touching the other player triggers
    static void Contacts(GameObject[] players)
    {
        foreach (GameObject p in players.Where(p => p && p.activeInHierarchy))
        {
            Rigidbody2D body = p.GetComponent<Rigidbody2D>();
            Vector3 at = p.transform.position;
            if (Math.Abs(at.x) > 7 || Math.Abs(at.y) > 4.5f)
                continue;
            if (Math.Abs(at.x) > 6 - Radius && at.x * body.velocity.x > 0)
                Bounce(p, at.x < 0 ? "Wall left" : "Wall right", new Vector2(-body.velocity.x, body.velocity.y));
            else if (Math.Abs(at.y) > 3.5f - Radius && at.y * body.velocity.y > 0)
                Bounce(p, at.y < 0 ? "Wall bottom" : "Wall top", new Vector2(body.velocity.x, -body.velocity.y));
        }
        foreach (HitBox hit in UnityEngine.Object.FindObjectsOfType<HitBox>())
            foreach (GameObject p in players.Where(p => p && p != hit.parentPlayer))
            {
                Vector3 gap = p.transform.position - hit.transform.position;
                if (gap.magnitude < Radius + Radius * hit.transform.localScale.x && touching.Add((hit, p)))
                    hit.gameObject.SendMessage("OnTriggerEnter2D", p.GetComponent<Collider2D>());
            }
    }

    static void Bounce(GameObject player, string wall, Vector2 velocity)
    {
        player.GetComponent<Rigidbody2D>().velocity = velocity;
        player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find(wall) });
    }

    //Prints the texts that changed and the panels and win tokens that appeared
    static void Show()
    {
        //A scene loaded at the end of this frame is shown from its first frame on
        if (canvas != (canvas = GameObject.Find("Canvas")))
        {
            seen.Clear();
            return;
        }
        List<string> lines = new List<string>();
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            if (shown.TryGetValue(text, out string old) ? old != text.text : text.text != "")
                lines.Add($"{text.gameObject.name}: {shown[text] = text.text}");
        foreach (string panel in new[] { "DOWN", "TIME", "FINISH", "P1 token 1", "P1 token 2", "P2 token 1", "P2 token 2" })
            if (!GameObject.Find(panel))
                seen.Remove(panel);
            else if (seen.Add(panel))
                lines.Add($"[{panel}]");
        if (lines.Count > 0)
            Console.WriteLine($"{clock,6:0.00}s  {string.Join(" | ", lines)}");
    }
}
