// What the host prints for `state`, `scene` and `show`: the player's data and the object tree.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ArcheryAppData;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds plain-text reports from the live world: the player's saved data, the object
    /// hierarchy, and the visible state of a single object.
    /// </summary>
    public static class StateReport
    {
        /// <summary>Every live object of the world, active or not.</summary>
        public static IEnumerable<GameObject> Live() => EngineLoop.LiveObjects();

        /// <summary>
        /// Reads everything from ArcheryData.Instance and returns a single line when there is none.
        /// Otherwise it writes one line per topic, in a fixed order.
        /// </summary>
        public static string Describe()
        {
            var data = ArcheryData.Instance;
            if (data == null)
                return "no ArcheryData\n";
            var text = new StringBuilder();
            PlayerVO player = data.PlayerVO;
            ScoreVO score = data.ScoreVO;
            text.AppendLine($"name: {data.ArcherName}");
            text.AppendLine($"coins: {score.TotalCoins} xp: {score.ExperiencePoints} gold: {score.GoldCoins} rubies: {score.Rubby}");
            text.AppendLine("arrows: " + string.Join(", ", data.Arrows.Select(a => $"{a.Name} {a.Count} (installed {a.InstalledCount})")));
            text.AppendLine("bows: " + string.Join(", ", data.Bows.Select(b => $"{b.Name} {(b.Locked ? "locked" : "unlocked")}")));
            // A null ConfiguredArrow prints as empty brackets, so the line still appears, with the
            // configured bow followed by [].
            text.AppendLine($"configured: {data.ConfiguredBow} [{string.Join(", ", data.ConfiguredArrow ?? new List<string>())}]");
            // With no level being played, both ?. reads yield null and the line reads "playing:"
            // with two empty fields.
            text.AppendLine($"playing: {player.PlayingLevel?.Session} {player.PlayingLevel?.LevelNo}");
            // A session without a finished level number prints "-" in place of the number.
            text.AppendLine("finished: " + string.Join(", ", player.FinishedLevels.Sessionwise.Select(l => $"{l.Session} {(l.LevelNo.HasValue ? l.LevelNo.ToString() : "-")}")));
            // Flattens every score entry's per-session scores into one list, each written as
            // "session level: score (n stars)".
            text.AppendLine("scores: " + string.Join(", ", player.ScoreInfo.SelectMany(s => s.SessionWiseScore)
                .Select(s => $"{s.level.Session} {s.level.LevelNo}: {s.score} ({s.stars} stars)")));
            text.AppendLine("sessions: " + string.Join(", ", player.SessionLock));
            StatisticsData stats = player.StatisticData;
            // The statistics line is skipped entirely when the player has no StatisticData.
            if (stats != null)
                text.AppendLine($"statistics: shots {stats.TatalShotsTaken} on aim {stats.ShotsOnAim} bull's eye {stats.ShotsOnBullsEye} missed {stats.ShotsMissed} zombies {stats.TotalZombiKilled} time {stats.TotalTimeGamePlayed:0.#}");
            text.AppendLine($"tutorial seen: {data.TutorialSeen} practice tutorial seen: {data.PracticeTutorialSeen} video played: {data.VideoPlayed}");
            text.AppendLine($"language: {ArcherySoundData.Instance.Language}");
            return text.ToString();
        }

        /// <summary>
        /// Takes each live object with no parent as a root and writes its subtree depth-first.
        /// Inactive roots are included, because Live returns inactive objects too.
        /// </summary>
        public static string Tree()
        {
            var text = new StringBuilder();
            foreach (GameObject root in Live().Where(o => o.transform.parent == null))
                Tree(root.transform, 0, text);
            return text.ToString();
        }

        /// <summary>
        /// Indents two spaces per depth, so a grandchild of a root starts with four spaces.
        /// </summary>
        static void Tree(Transform node, int depth, StringBuilder text)
        {
            text.Append(' ', depth * 2).Append(node.name);
            // Tests activeSelf, not activeInHierarchy, so only an object switched off itself gets
            // the mark. Its children print unmarked unless they are switched off too.
            if (!node.gameObject.activeSelf)
                text.Append(" (inactive)");
            text.AppendLine();
            foreach (Transform child in node)
                Tree(child, depth + 1, text);
        }

        /// <summary>
        /// Writes a header line, then only the properties that differ from their defaults, so an
        /// ordinary object prints just its header.
        /// </summary>
        public static string Show(GameObject target)
        {
            var text = new StringBuilder();
            text.AppendLine($"{target.name}: {(target.activeInHierarchy ? "shown" : "hidden")}");
            // Passing true includes Text on inactive children. Labels with empty text are skipped,
            // and a label hidden by any ancestor is marked "(hidden)".
            foreach (Text label in target.GetComponentsInChildren<Text>(true))
                if (!string.IsNullOrEmpty(label.text))
                    text.AppendLine($"  {label.name}: \"{label.text}\"{(label.gameObject.activeInHierarchy ? "" : " (hidden)")}{(label.font ? " font " + label.font.name : "")}");
            CanvasGroup group = target.GetComponent<CanvasGroup>();
            if (group != null)
                text.AppendLine($"  alpha: {group.alpha:0.##}");
            // Only the x of a non-unit scale is printed.
            if (target.transform.localScale != Vector3.one)
                text.AppendLine($"  scale: {target.transform.localScale.x:0.##}");
            // UI objects report their anchored position rounded to whole units, and only when it
            // is not zero.
            if (target.transform is RectTransform rect && rect.anchoredPosition != Vector2.zero)
                text.AppendLine($"  at: {rect.anchoredPosition.x:0} {rect.anchoredPosition.y:0}");
            Image image = target.GetComponent<Image>();
            if (image != null && (image.sprite != null || !image.enabled))
                text.AppendLine($"  sprite: {(image.sprite != null ? image.sprite.name : "none")}{(image.enabled ? "" : " (disabled)")}");
            Vector3 turn = target.transform.eulerAngles + Vector3.zero; // + zero: no "-0"
            if (turn != Vector3.zero)
                text.AppendLine($"  rotation: {turn.x:0.##} {turn.y:0.##} {turn.z:0.##}");
            Rigidbody body = target.GetComponent<Rigidbody>();
            if (body != null)
                text.AppendLine($"  body: velocity {body.velocity.magnitude:0.##} constraints {body.constraints}");
            // Image colour is printed as r g b a with two decimals, and only when it differs from
            // white.
            if (image != null && image.color != Color.white)
                text.AppendLine($"  color: {image.color.r:0.##} {image.color.g:0.##} {image.color.b:0.##} {image.color.a:0.##}");
            Slider slider = target.GetComponent<Slider>();
            if (slider != null)
                text.AppendLine($"  value: {slider.value:0.##}");
            Animator animator = target.GetComponent<Animator>();
            if (animator != null)
                text.AppendLine($"  animation: {animator.currentState}{(animator.enabled ? "" : " (paused)")}");
            // World position is printed only for non-UI objects, because UI objects report their
            // anchored position above.
            if (!(target.transform is RectTransform))
                text.AppendLine($"  position: {target.transform.position.x:0.##} {target.transform.position.y:0.##} {target.transform.position.z:0.##}");
            return text.ToString();
        }
    }
}
