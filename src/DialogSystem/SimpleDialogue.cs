/*
 * Plays the game's text dialogues. At Start an embedded XML collection is parsed into Dialogue
 * entries, and LoadOne starts a coroutine that types an entry's messages into the message Text one
 * character at a time. When the entry has a choice, its first two responses are written to choiceA
 * and choiceB, and the decision stays open until Press picks the left or right one. The picked
 * response is typed the same way and may then run a CommandHandler method through SendMessage or
 * continue with another entry by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.Linq;

namespace DialogSystem
{

    public class SimpleDialogue : MonoBehaviour
    {
        /// <summary>
        /// Decisions in XML document order; LoadOne(int) and openDecision index into this list.
        /// </summary>
        private List<Dialogue> dl = new List<Dialogue> ();

        /// <summary>
        /// Delay in seconds between typed characters.
        /// </summary>
        public float dpc;
        public Text message;
        public Text choiceA;
        public Text choiceB;

        /// <summary>
        /// True while the choice labels are showing and Press may pick one.
        /// </summary>
        private bool decisionIsOpen = false;
        private static bool leftChosen = false;
        private static bool rightChosen = false;
        private static IEnumerator MessageShower;
        /// <summary>
        /// Index in dl of the decision whose choices are on screen.
        /// </summary>
        private int openDecision;
        private string responseLeft;
        private string responseRight;

        /// <summary>
        /// Set for the whole typing of a message sequence; Press ignores input while it is true.
        /// </summary>
        public bool messageSystemOccupied = false;

        public CommandHandler commandHandler;

        public static SimpleDialogue Instance;

        private void Awake()
        {
            // Lets other scripts reach the dialogue through SimpleDialogue.Instance; with several
            // instances the last one to wake wins.
            Instance = this; //stop having to set up references
        }

        // Use this for initialization
        void Start()
        {
            XmlDocument decXML = new XmlDocument();
            // The collection declares each decision with a name and a hasChoice flag, messages
            // with a speaker name attribute, and choices marked by an identifier; a choice holds
            // its own messages plus an optional command matching a CommandHandler method such as
            // LoadFight, or a continue element naming the next decision.
            decXML.LoadXml(@"<?xml version=""1.0"" encoding=""utf-8""?>
<!DOCTYPE dialogueCollection [
<!ELEMENT dialogueCollection (decision)*>
<!ELEMENT decision (message|choice)*>
<!ATTLIST decision
hasChoice CDATA #REQUIRED
name ID #REQUIRED>
<!ELEMENT message (#PCDATA)>
<!ATTLIST message
name CDATA #REQUIRED>
<!ELEMENT choice (message|command|continue)*>
<!ATTLIST choice
identifier CDATA #REQUIRED>
<!ELEMENT command (#PCDATA)>
<!ELEMENT continue (#PCDATA)>
<!ATTLIST continue
id IDREF #REQUIRED>
]>
<dialogueCollection>
    <decision name=""MomBreakfast1"" hasChoice=""true"">
        <message name=""Mom"">Hey honey, how are you?</message>
        <message name=""Mom"">Will you join me for breakfast today?</message>
        <choice identifier=""Hi mom, sorry I'm busy today. Maybe next week."">
            <message name=""Alex"">Hi mom, sorry I'm busy today.</message>
            <message name=""Alex"">Maybe next week.</message>
            <continue id=""MomBreakfast1_2""></continue>
        </choice>
        <choice identifier=""Oh hi! I didnt expect you to call. Must have forgotten to turn my phone off"">
            <message name=""Alex"">Oh hi!</message>
            <message name=""Alex"">I didnt expect you to call.</message>
            <message name=""Alex"">Must have forgotten to turn my phone off...</message>
            <continue id=""MomBreakfast1_1""></continue>
        </choice>
    </decision>
    <decision name=""MomBreakfast1_1"" hasChoice=""true"">
        <message name=""Mom"">How rude of you! Thats not how you talk to your mother! I havent seen you for a while.</message>
        <message name=""Mom"">Come over for breakfast please.</message>
        <message name=""Alex"">Alright, alright, Ill come by, but lets not talk about... you know what.</message>
        <message name=""Mum"">Great! Im glad you changed your mind! Im really happy to see you.</message>
        <message name=""Mum"">Do you want your pancakes with gummybears?</message>
        <choice identifier=""Mum please, Im not eight anymore..."">
            <message name=""Alex"">Mum please, Im not eight anymore...</message>
            <message name=""Mum"">I love you, honey. See you later.</message>
            <command>LoadFight</command>
        </choice>
        <choice identifier=""You know me too well."">
            <message name=""Alex"">You know me too well.</message>
            <message name=""Mum"">I love you, honey. See you later.</message>
            <command>LoadFight</command>
        </choice>
    </decision>
    <decision name=""MomBreakfast1_2"" hasChoice=""true"">
        <message name=""Mom"">Oh but I've made your favourite pancakes!</message>
        <message name=""Mom"">And I haven't seen you in a while.</message>
        <message name=""Alex"">Alright, alright, Ill come by, but lets not talk about... you know what.</message>
        <message name=""Mum"">Great! Im glad you changed your mind! Im really happy to see you.</message>
        <message name=""Mum"">Do you want your pancakes with gummybears?</message>
        <choice identifier=""Mum please, Im not eight anymore..."">
            <message name=""Alex"">Mum please, Im not eight anymore...</message>
            <message name=""Mum"">I love you, honey. See you later.</message>
            <command>LoadFight</command>
        </choice>
        <choice identifier=""You know me too well."">
            <message name=""Alex"">You know me too well.</message>
            <message name=""Mum"">I love you, honey. See you later.</message>
            <command>LoadFight</command>
        </choice>
    </decision>
    <decision name=""IntroSentence"" hasChoice=""true"">
        <message name=""Alex"">After they died home is not the same anymore...</message>
        <message name=""Alex"">It starts when I try to get out of bed in the morning</message>
        <message name=""Hint"">(use arrows and enter)</message>
        <choice identifier=""Let's give it a  try"">
            <message name=""Alex"">Yet I will give it a try</message>
            <command>LoadFight</command>
        </choice>
    </decision>
    <decision name=""Unknown1"" hasChoice=""false"">
        <message name=""Alex"">Not now.</message>
    </decision>
    <decision name=""CatPlay"" hasChoice=""false"">
        <message name=""Alex"">Also playing with my beloved Evelyn</message>
        <message name =""Alex""> brings light into my life..</message>
        <message name=""Hint"">(Use mouse. Inventory: right click)</message>
    </decision>
    <decision name=""Unknown2"" hasChoice=""false"">
        <message name=""Alex"">I dont want to.</message>
    </decision>
    <decision name=""Unknown3"" hasChoice=""false"">
        <message name=""Alex"">Cant reach it from here</message>
    </decision>
    <decision name=""WoolReact"" hasChoice=""false"">
        <message name=""Alex"">That might come in handy.</message>
    </decision>
    <decision name=""TentactleReact"" hasChoice=""false"">
        <message name=""Alex"">Oh... That...</message>
    </decision>
    <decision name=""CatReact"" hasChoice=""false"">
        <message name=""Alex"">&lt;3 Kira is always there for me.</message>
    </decision>
    <decision name=""PizzaReact"" hasChoice=""false"">
        <message name=""Alex"">When did I order this?</message>
    </decision>
    <decision name=""FlowerReact"" hasChoice=""false"">
        <message name=""Alex"">Plastic flowers never die.</message>
    </decision>
    <decision name=""CloudReact"" hasChoice=""false"">
        <message name=""Alex"">I should clean more often</message>
    </decision>
    <decision name=""PictureReact"" hasChoice=""false"">
        <message name=""Alex"">&lt;3 The good old days... I miss him.</message>
    </decision>
    <decision name=""Credits"" hasChoice=""false"">
        <message name=""This game was made for the Global Gamejam 2019 by""></message>
        <message name=""Robin Vale"">Programmer</message>
        <message name=""Dana Frost"">3D/2D Artist</message>
        <message name=""Sam Ortega"">3D Artist</message>
        <message name=""Kim Lindqvist"">Programmer</message>
        <message name=""Robin"">We wanted to show you way more of</message>
        <message name=""Dana"">our main characters way, to make his</message>
        <message name=""Sam"">home bright again. But...</message>
        <message name=""Kim"">too little time.. as always ;)</message>
        <message name=""Music by"">Kevin MacLead (incompetech.com)</message>
    </decision>
</dialogueCollection>
");
            // Selects the decision elements directly under the root, in document order; each
            // becomes a Dialogue whose name, messages, hasChoice and responses the methods below
            // read.
            XmlNodeList decisionXMLNodes = decXML.SelectNodes("dialogueCollection/decision");
            foreach (XmlNode decision in decisionXMLNodes)
            {
                dl.Add(new Dialogue(decision));
            }
        }

        public void Press(bool leftOne)
        {
            // Input counts only while a decision is open and no message is still being typed.
            if (decisionIsOpen && !messageSystemOccupied)
            {
                List<string> messages = null;
                int i = 0;
                string command = null;
                string cont = null;
                // Walks responses in the same order ShowMessages used for the labels, so index 0
                // is the response shown in choiceA and index 1 the one in choiceB.
                foreach (Decision d in dl[openDecision].responses.Values)
                {
                    if (leftOne && i == 0)
                    {
                        messages = d.messages;
                        command = d.command;
                        cont = d.cont;
                        break;
                    }
                    else if (!leftOne && i == 1)
                    {
                        messages = d.messages;
                        command = d.command;
                        cont = d.cont;
                        break;
                    }
                    i++;
                }

                // A side with no response, such as the right one of a single choice, keeps the
                // decision open.
                if (messages == null)
                {
                    return;
                }
                // Plays the chosen response with no choice of its own and hands over its command
                // and continuation, which run after its last message.
                StartCoroutine(ShowMessages(messages, false, 0, command, cont));
                // Closing the decision and blanking both labels makes further presses do nothing
                // until another decision opens.
                decisionIsOpen = false;
                choiceA.text = "";
                choiceB.text = "";
            }
        }

        public void LoadOne(int index)
        {
            leftChosen = false;
            rightChosen = false;
            // The enumerator is kept in the static MessageShower before it is started; index must
            // be valid in dl.
            MessageShower = ShowMessages(dl[index].messages, dl[index].hasChoice, index);
            StartCoroutine(MessageShower);
        }

        public void LoadOne(string name)
        {
            leftChosen = false;
            rightChosen = false;
            int i = 0;
            // Linear search for the first decision with that name, for example the name given by a
            // continue element.
            foreach (Dialogue d in dl)
            {
                if (d.name == name)
                {
                    MessageShower = ShowMessages(dl[i].messages, dl[i].hasChoice, i);
                    break;
                }
                i++;
            }
            StartCoroutine(MessageShower);
        }

        public void ShowMessage(string message)
        {
            // Wraps a single line so it plays through the same typing path with no choice, command
            // or continuation, so it is cleared 0.5 seconds after its hold.
            List<string> messages = new List<string>();
            messages.Add(message);
            StartCoroutine(ShowMessages(messages, false));
        }


        private IEnumerator ShowMessages(List<string> messages, bool hasChoice, int index = 0, string runCommand = null , string cont = null)
        {
            // Typing takes dpc seconds per character of the trimmed text plus a 2 second hold per
            // message: 8 characters at dpc 0.05 take 0.4 seconds and then stay for 2. Null entries
            // are skipped without waiting.
            messageSystemOccupied = true;
            foreach (string message in messages)
            {
                this.message.text = "";
                if (message != null)
                {
                    foreach (char character in message.Trim().ToCharArray())
                    {
                        this.message.text += character;
                        yield return new WaitForSeconds(dpc);
                    }
                    yield return new WaitForSeconds(2f);
                }
            }
            if (hasChoice)
            {
                int i = 0;
                // Only the first two response keys get a label.
                foreach (string choice in dl[index].responses.Keys)
                {
                    if (i == 0)
                    {
                        choiceA.text = choice;
                    }
                    if (i == 1)
                    {
                        choiceB.text = choice;
                    }
                    i++;
                }
                decisionIsOpen = true;
                // Remembers which decision Press should read its responses from.
                openDecision = index;
            }
            // Cleared before the 0.5 second pause and any command, so Press works as soon as the
            // choices appear.
            messageSystemOccupied = false;
            Debug.Log(runCommand);
            // Only a sequence with nothing after it is wiped; otherwise the last line stays on
            // screen while choices show or the next step begins.
            if (cont == null && runCommand == null && !hasChoice)
            {
                yield return new WaitForSeconds(0.5f);
                this.message.text = "";
            }
            if(runCommand != null)
            {
                // SendMessage calls the method with this name on the CommandHandler's GameObject,
                // so the command text must match a method name exactly, such as LoadFight.
                commandHandler.SendMessage(runCommand);
            }
            if(cont != null)
            {
                Debug.Log("Test");
                // Starts the named decision in a new coroutine, which resets leftChosen and
                // rightChosen and occupies the message system again; this coroutine ends here.
                LoadOne(cont);
            }
        }
    }
}
