/*
 * Runs scripts in the game's story format through a booted scene and checks the rows it shows, and
 * also drives the parsers and managers behind it, such as VarSetExpression, BinaryExpression,
 * IfExpression, ConditionBlock and VarData, directly. StoryScene.Boot copies the shipped resources
 * into a per-test data folder and writes the test script over the story file before starting the
 * scene, so all story state lives in that folder. Rows reads the cards back top first, and Bottom
 * exposes the choice, input and wait controls under them. Tests that use the managers without a
 * scene call FreshData first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The story screen as the game builds it: GameStart, then the UI root that opens PanelStory,
    /// whose Start begins the story. A test's own script replaces the shipped one.
    /// </summary>
    internal static class StoryScene
    {
        /// <summary>
        /// The resources beside the test binaries; each test class's Dispose points Resources.root
        /// back here.
        /// </summary>
        public static readonly string Shipped = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>A new data folder with the variables cleared, as a first start has them.</summary>
        public static void FreshData()
        {
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "story-tests-" + Guid.NewGuid().ToString("N"));
            SaveMgr.Instance.load();
        }

        /// <summary>A new data folder (or the given one, for a restart) and a booted story.</summary>
        public static string Boot(string script, string data = null)
        {
            Engine.Reset();
            // A null data makes a new folder; passing back the returned one is a restart.
            data = data ?? Path.Combine(Path.GetTempPath(), "story-tests-" + Guid.NewGuid().ToString("N"));
            Application.persistentDataPath = data;
            Resources.root = Path.Combine(data, "Resources");
            // The copy and script are written only when the folder has no Resources yet, so a
            // restart keeps what the first boot wrote.
            if (!Directory.Exists(Resources.root))
            {
                foreach (string file in Directory.GetFiles(Shipped, "*", SearchOption.AllDirectories))
                {
                    string copy = Path.Combine(Resources.root, Path.GetRelativePath(Shipped, file));
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(file, copy);
                }
                // The script replaces the story file at StoryDataMgr.STORY_PATH plus .txt.
                File.WriteAllText(Path.Combine(Resources.root, StoryDataMgr.STORY_PATH + ".txt"), script);
            }
            new GameObject("Main").AddComponent<life.GameStart>();
            GameObject ui = new GameObject("UI Root");
            ui.AddComponent<UIPanel>();
            ui.AddComponent<MainPanelMgr>();
            ui.AddComponent<MainUIScene>();
            // 2.5 s of ticks lets the first story line appear before the caller looks at the
            // screen.
            Run(2.5f);
            return data;
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += 0.1f) Engine.Tick(0.1f);
        }

        /// <summary>The rows on the screen, top first: a line's text, or "--" for a divider.</summary>
        public static List<string> Rows()
        {
            StoryItemView view = UnityEngine.Object.FindObjectOfType<StoryItemView>();
            // Destroyed cards compare equal to null and are skipped; descending local y puts the
            // top row first, and a card that is neither a SayItem nor a ChoiceOverItem reads as
            // --.
            return view.cardList.Where(go => go != null)
                .OrderByDescending(go => go.transform.localPosition.y)
                .Select(go => go.GetComponent<SayItem>() != null ? go.GetComponent<SayItem>().Text
                    : go.GetComponent<ChoiceOverItem>() != null ? go.GetComponent<ChoiceOverItem>().Text : "--")
                .ToList();
        }

        public static TableBottomItem Bottom()
        {
            return UnityEngine.Object.FindObjectOfType<StoryItemView>().m_TableBottomItem;
        }
    }

    public class StoryTests : IDisposable
    {
        public void Dispose()
        {
            Resources.root = StoryScene.Shipped;
        }

        [Fact]
        public void TextLinesShowOneAtATimeColouredWithTheirVariables()
        {
            StoryScene.Boot(":: Start\n<<set $name = \"Ann\">>\n<cart>Hi <i><<$name>></i>\nbye\n");
            // <cart> becomes an extra colour tag and <i> becomes [i]; only this first line is
            // shown right after the boot, and bye follows within 2 s.
            Assert.Equal(new[] { "[000000][000099]Hi [i]Ann[/i]" }, StoryScene.Rows());
            StoryScene.Run(2f);
            Assert.Equal("[000000]bye", StoryScene.Rows().Last());
        }

        [Fact]
        public void ATypedAnswerIsShownWithItsPromptAndJumps()
        {
            StoryScene.Boot(":: Start\nMe:<<textinput $name \"[[Enter|named]]\">>\nnot shown\n:: named\nhello <<$name>>\n");
            // The input box shows while the line waits; typing Ann and confirming sets $name,
            // shows the prompt with the answer and jumps to named, so not shown never appears.
            Assert.True(StoryScene.Bottom().inputBoxItem.gameObject.activeSelf);
            StoryScene.Run(0.1f);
            Assert.True(Player.Type("Ann"));
            Assert.True(Player.Click("btnInputOk"));
            Assert.Equal(new[] { "[000000]Me:Ann", "[000000]hello Ann" }, StoryScene.Rows());
            Assert.False(StoryScene.Bottom().inputBoxItem.gameObject.activeSelf);
        }

        [Fact]
        public void SetLinesAssignAddAndUnshift()
        {
            StoryScene.Boot(":: Start\n<<set $a = 2; $b = $a * 3 - 1; $a ++; $list.unshift($b)>>\n<<$a>> <<$b>>\n");
            // a = 2, b = 2 * 3 - 1 = 5, then a++ makes 3 and unshift puts 5 at index 0 of list.
            Assert.Equal(new[] { "[000000]3 5" }, StoryScene.Rows());
            Assert.Equal(5, ArrayMgr.Instance.GetVarData("list", 0).intValue);
        }

        [Fact]
        public void IfRunsTheFirstBranchThatHoldsOnly()
        {
            StoryScene.Boot(":: Start\n<<set $a = 1; $b = 2>>\n<<if $a is 2 and $b is 2>>\none\n<<elseif $a is 2 or $b is 2>>\ntwo\n<<else>>\nthree\n<<endif>>\nafter\n");
            StoryScene.Run(2f);
            // a = 1, b = 2: the if fails on $a is 2, the elseif holds on $b is 2, so only two
            // shows and the else is skipped.
            Assert.Equal(new[] { "[000000]two", "[000000]after" }, StoryScene.Rows());
        }

        [Fact]
        public void DisplayShowsAnotherBlockInPlace()
        {
            StoryScene.Boot(":: Start\n<<display \"other\">>\nlast\n:: other\nshared\n");
            StoryScene.Run(2f);
            // display inserts other's line where the macro stands, then Start goes on with last.
            Assert.Equal(new[] { "[000000]shared", "[000000]last" }, StoryScene.Rows());
        }

        [Fact]
        public void EitherJumpsToOneOfItsBlocks()
        {
            StoryScene.Boot(":: Start\n[[either(\"a\",\"b\")]]\nnot shown\n:: a\nin a\n:: b\nin b\n");
            // Exactly one row, from whichever block either picked.
            Assert.Contains(StoryScene.Rows().Single(), new[] { "[000000]in a", "[000000]in b" });
        }

        [Fact]
        public void AChoiceShowsBothOptionsThenTheChosenBlockAfterTheWait()
        {
            StoryScene.Boot(":: Start\n[[Left|a]] | [[Right^more text|b]]\n:: a\nin a\n:: b\nin b\n");
            ChoiceItem choice = StoryScene.Bottom().choiceItem;
            // The button shows only the part before ^.
            Assert.Equal("Right", choice.m_rightText.text);
            StoryScene.Run(0.1f);
            Assert.True(Player.Click("btnChoiceRight"));
            // Right after the click the chosen text sits between two dividers; the block's line
            // follows after half the player-change delay plus 0.2 s.
            Assert.Equal(new[] { "--", "Right", "--" }, StoryScene.Rows());
            StoryScene.Run(LifeLine.Config.PlayerChangeDelay * 0.5f + 0.2f);
            Assert.Equal("[000000]in b", StoryScene.Rows().Last());
        }

        [Fact]
        public void ADelayJumpShowsItsWaitAndKeepsItsStart()
        {
            List<string> log = new List<string>();
            Application.LogCallback onLog = (text, stack, type) => log.Add(text);
            Application.logMessageReceived += onLog;
            StoryScene.Boot(":: Start\n[[delay 300h^typing...|after]]\n:: after\ndone\n");
            Application.logMessageReceived -= onLog;
            // 300 h is 300 × 3600 × 1000 = 1080000000, the number expected in the delayNotice log
            // line.
            Assert.Contains(log, line => line.StartsWith("CallFunction: delayNotice delayNotice 1080000000 "));
            WaitLongItem wait = StoryScene.Bottom().waitLongItem;
            Assert.True(wait.gameObject.activeSelf);
            Assert.Equal("typing...", wait.m_text.text);
            // The target block is kept in config, which lets a restart finish the jump; no row
            // appears while waiting.
            Assert.Equal("after", ConfigMgr.Instance.GetData("delayJump_jumpID"));
            Assert.Empty(StoryScene.Rows());
        }

        [Fact]
        public void VarSetExpressionForms()
        {
            StoryScene.FreshData();
            new VarSetExpression("$a = 'x'").run();
            Assert.Equal("x", VarMgr.Instance.GetVarData("a").strValue);
            new VarSetExpression("$n = 5").run();
            new VarSetExpression("$n --").run();
            new VarSetExpression("$n += 1").run();
            Assert.Equal(4, VarMgr.Instance.GetVarData("n").intValue);
            // unshift adds at the front: after unshift($n) and unshift(9) index 0 is 9, and
            // $arr[1] = 7 overwrites the entry behind it.
            new VarSetExpression("$arr.unshift($n)").run();
            new VarSetExpression("$n ++").run();
            new VarSetExpression("$arr.unshift(9)").run();
            new VarSetExpression("$arr[1] = 7").run();
            new VarSetExpression("$neg = -3").run();
            // A leading minus and a dash inside quotes are part of the value, not a subtraction.
            new VarSetExpression("$dash = 'a-b'").run();
            Assert.Equal(-3, VarMgr.Instance.GetVarData("neg").intValue);
            Assert.Equal("a-b", VarMgr.Instance.GetVarData("dash").strValue);
            Assert.Equal(9, ArrayMgr.Instance.GetVarData("arr", 0).intValue);
            Assert.Equal(7, ArrayMgr.Instance.GetVarData("arr", 1).intValue);
            // $n ++ after the first unshift leaves $n at 5.
            Assert.Equal(5, VarMgr.Instance.GetVarData("n").intValue);
        }

        [Fact]
        public void BinaryExpressionRunsLeftToRight()
        {
            // No precedence: 10 - 4 = 6, + 3 = 9; 2 + 3 = 5, * 4 = 20; and -2 is read as a
            // negative number, so -2 + 5 = 3.
            Assert.Equal(9, new BinaryExpression("10 - 4 + 3").getValue().intValue);
            Assert.Equal(20, new BinaryExpression("2 + 3 * 4").getValue().intValue);
            Assert.Equal(3, new BinaryExpression("-2 + 5").getValue().intValue);
        }

        [Fact]
        public void IfExpressionOperators()
        {
            StoryScene.FreshData();
            new VarSetExpression("$n = 5").run();
            new VarSetExpression("$flag = 0").run();
            Assert.True(new IfExpression("$n gt 5").run());
            Assert.True(new IfExpression("$n lt 5").run());
            Assert.False(new IfExpression("$n gte 6").run());
            Assert.True(new IfExpression("$n is 5").run());
            // not $flag holds when $flag is 0, and a bare $n holds for 5.
            Assert.True(new IfExpression("not $flag").run());
            Assert.True(new IfExpression("$n").run());
        }

        [Fact]
        public void ConditionBlockAndNeedsAllOrNeedsOne()
        {
            StoryScene.Boot(":: Start\n");
            new VarSetExpression("$a = 1").run();
            new VarSetExpression("$b = 3").run();
            // a = 1, b = 3: and needs both parts, so $b is 2 fails it; or needs one, so $b is 3
            // suffices; a bare else holds.
            Assert.False(new ConditionBlock("if $a is 1 and $b is 2").run());
            Assert.True(new ConditionBlock("if $a is 2 or $b is 3").run());
            Assert.True(new ConditionBlock("else").run());
        }

        [Fact]
        public void VarDataParsesEachKindAndCompares()
        {
            StoryScene.FreshData();
            FunctionMgr.Instance.init();
            new VarSetExpression("$x = 12").run();
            VarData number = new VarData(), text = new VarData(), variable = new VarData(), call = new VarData(), flag = new VarData();
            // Surrounding spaces are trimmed and the number reads as VAR_int.
            number.parse(" 3 ");
            text.parse("'ab'");
            variable.parse("$x");
            // either with both arguments equal has a fixed result: 3 here, 12 for $x and ab for
            // quoted text, each parsed as VAR_function.
            call.parse("either(3, 3)");
            VarData callOnVar = new VarData(), callOnText = new VarData();
            callOnVar.parse("either($x, $x)");
            callOnText.parse("either('ab', 'ab')");
            Assert.Equal(new[] { VarType.VAR_function, VarType.VAR_function }, new[] { callOnVar.m_type, callOnText.m_type });
            Assert.Equal(12, callOnVar.intValue);
            flag.parse("true");
            Assert.Equal(VarType.VAR_int, number.m_type);
            Assert.Equal("ab", text.strValue);
            Assert.Equal(VarType.VAR_function, call.m_type);
            Assert.True(flag.boolValue);
            // The call's 3 equals the number 3, and $x, 12, is at least 3 but not at most 3.
            Assert.True(call.eq(number));
            Assert.True(variable.gte(number) && !variable.lte(number));
        }

        [Fact]
        public void AnUnknownFunctionGivesZero()
        {
            FunctionMgr.Instance.init();
            // An unknown name yields a value whose int is 0 instead of throwing.
            Assert.Equal(0, FunctionMgr.Instance.Call("nope", new List<VarData>()).intValue);
        }

        [Fact]
        public void DelayJumpTimeUnits()
        {
            // s, m and h scale to seconds, so 2 m is 120 and 1 h is 3600; a d suffix gives 0, as
            // does a plain link, which still keeps its target.
            Assert.Equal(5f, DelayJumpProc.Create("[[delay 5s|b]]").delayTime);
            Assert.Equal(120f, DelayJumpProc.Create("[[delay 2m^wait|b]]").delayTime);
            Assert.Equal(3600f, DelayJumpProc.Create("[[delay 1h|b]]").delayTime);
            Assert.Equal(0f, DelayJumpProc.Create("[[delay 3d|b]]").delayTime);
            DelayJumpProc jump = DelayJumpProc.Create("[[Go on|b]]");
            Assert.Equal(0f, jump.delayTime);
            Assert.Equal("b", jump.jumpID);
        }

        [Fact]
        public void ChoiceProcNeedsTwoLinks()
        {
            // One link is not a choice and gives null; content keeps its ^ part and blockKey is
            // the part after |.
            Assert.Null(ChoiceProc.Create("[[only|a]]"));
            ChoiceProc choice = ChoiceProc.Create("[[Yes^sure|a]] | [[No|b]]");
            Assert.Equal("Yes^sure", choice.choiceList[0].content);
            Assert.Equal("b", choice.choiceList[1].blockKey);
        }

        [Fact]
        public void StringUtilFormatColoursSpeakersAndFlagsUnknownVariables()
        {
            StoryScene.FreshData();
            // <cart> and <max> each add a colour tag, and </max> returns to the base colour
            // prefix.
            Assert.Equal("[000000][000099]Hi [522168]there[000000]", StringUtil.format("<cart>Hi <max>there</max>"));
            // An unset variable becomes the error text followed by its placeholder.
            Assert.Equal("[000000]ERROR! 变量没复制:<<$nobody>>", StringUtil.format("<<$nobody>>"));
        }
    }
}
