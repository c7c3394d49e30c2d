/*
 * Turns a pair of values, a character and a position, into one localized line of dialogue plus the
 * data needed to present it. The constructor walks a nested switch. The outer switch picks one of
 * 16 fixed conversations by GameController.CHARACTER value. The inner switch picks a line by its
 * order, counting from 0 with no gaps. A matched case fetches the line's text by key from
 * GameController.gameController.languageManager and sets the side, intonation, order and, in two
 * conversations, partnerIndex. A whole conversation can be assembled by constructing one Speech
 * for each order from 0 upward.
 */
using UnityEngine;

/// <summary>
/// Unity serializes the public instance fields of this class (text, order, intonation, left and
/// partnerIndex), so a Speech can be stored with a scene or asset and edited in the Inspector. The
/// three static intonation strings are not part of that per-instance data.
/// </summary>
[System.Serializable]
public class Speech
{
    //text of speech
    public string text;
    //order of speech on level
    public int order;
    //type of speech (greeting, question or statement)
    public string intonation;
    //is this speech shown on the left side?
    public bool left = true;
    //static values of intonation
    [HideInInspector] public static string GREETING = "greeting";
    /// <summary>
    /// QUESTION and STATEMENT complete the set of three intonation values together with GREETING.
    /// Every matched case of the constructor assigns one of these three shared strings to
    /// intonation. A Speech built from a valid level and order therefore never carries any other
    /// intonation text.
    /// </summary>
    [HideInInspector] public static string QUESTION = "question";
    /// <summary>
    /// STATEMENT fills most of the middle of the conversations. For example, every APPLE line from
    /// order 1 through order 9 uses it, whichever side or partner speaks.
    /// </summary>
    [HideInInspector] public static string STATEMENT = "statement";
    //which partner of the character says this speech
    public int partnerIndex;
        
    /// <summary>
    /// The level argument selects the conversation and must equal one of the
    /// GameController.CHARACTER values cast to int. The order argument selects the line inside it,
    /// starting at 0. A matched case leaves unassigned fields at their initial values: left stays
    /// true and partnerIndex stays 0. If level or order matches no case, nothing is assigned, so
    /// text and intonation stay null, the order field stays 0, left stays true and partnerIndex
    /// stays 0. GameController.gameController and its languageManager must be non-null before any
    /// matched case runs, because each case reads through them.
    /// </summary>
    public Speech(int level, int order)
    {
        // Each case label casts a GameController.CHARACTER value to int so it can be compared with
        // level. Callers must pass the same cast value. There are 16 conversation cases and no
        // default. The cases share nothing, so a new conversation is added as one more case with
        // its own inner switch and closing break.
        switch (level)
        {
            // The SHAMAN conversation has 11 lines, orders 0 to 10. Even orders read Shaman keys
            // and are shown on the right (left false). Odd orders read Cheese2_ keys and are shown
            // on the left. The left lines at orders 1, 3, 5 and 7 are questions, each answered by
            // a right-side statement at the next order. The exchange opens with a greeting at 0
            // and closes with greetings at 9 and 10.
            case (int)GameController.CHARACTER.SHAMAN:
                // The inner switch selects the line by order and has no default case. An order
                // outside 0 to 10 leaves text and intonation null, and the break after this inner
                // switch then leaves the outer switch.
                switch (order)
                {
                    // Worked example: new Speech((int)GameController.CHARACTER.SHAMAN, 0) reaches
                    // this case. It gives the localized Shaman1 text, left false, order 0,
                    // intonation GREETING and partnerIndex 0.
                    case 0:
                        // GetTextValue is called once, here in the constructor, with a fixed key.
                        // The returned string is stored in text and this class never reads it
                        // again, so the wording reflects the language the manager holds at the
                        // moment of construction.
                        text = GameController.gameController.languageManager.GetTextValue("Shaman1");
                        left = false;
                        // The field must be written as this.order because the constructor
                        // parameter named order hides it. A plain order = order would assign the
                        // parameter to itself and leave the field at 0.
                        this.order = order;
                        intonation = GREETING;
                        break;
                    // Order 1 is the first left-side line and a QUESTION. new Speech(SHAMAN as
                    // int, 1) gives the Cheese2_1 text with left true, order 1, intonation
                    // QUESTION and partnerIndex 0.
                    case 1:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese2_1");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;                        
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("Shaman2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;                       
                        break;
                    // Orders 3, 5 and 7 repeat the step seen at orders 1 and 2. An odd Cheese2_
                    // line asks on the left, then the even Shaman line after it answers with a
                    // STATEMENT on the right.
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese2_2");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("Shaman3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese2_3");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("Shaman4");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese2_4");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("Shaman5");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    // Order 9 turns the left side from questions to a GREETING. Order 10, the last
                    // SHAMAN line, answers with a right-side greeting. An order of 11 or more
                    // matches no case here.
                    case 9:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese2_5");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 10:
                        text = GameController.gameController.languageManager.GetTextValue("Shaman6");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                // This break ends the SHAMAN section of the outer switch. C# rejects a switch
                // section whose end can be reached, so each outer case needs its own break even
                // though each inner switch already ends with break statements.
                break;
            // The APPLE conversation has 14 lines, orders 0 to 13, and most of them are shown on
            // the right. Only orders 1 and 10, which read Cheese3_ keys, appear on the left. The
            // right side is shared by three speakers: Apple keys leave partnerIndex at 0, WormA
            // keys set it to 1, and WormB keys set it to 2. Orders 10 to 13 are all greetings, one
            // from each speaker.
            case (int)GameController.CHARACTER.APPLE:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("Apple1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                        // Unlike its neighbouring cases, this case does not assign left, so the
                        // value comes from the field initializer, true. The same holds at order
                        // 10. Changing that initializer would move both lines to the right side.
                        text = GameController.gameController.languageManager.GetTextValue("Cheese3_1");
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("Apple2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 3:
                        // partnerIndex records which partner speaks the line. Order 3 gives the
                        // WormA1 text, left false, order 3, STATEMENT and partnerIndex 1. The
                        // Apple and Cheese3_ lines in this conversation never set partnerIndex, so
                        // they keep 0.
                        text = GameController.gameController.languageManager.GetTextValue("WormA1");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        partnerIndex = 1;
                        break;
                    case 4:
                    	// Orders 3, 4 and 5 run partners 1, 2, 1 (WormA1, WormB1, WormA2). Three
                    	// consecutive right-side lines therefore come from two different speakers,
                    	// and only partnerIndex tells them apart.
                    	text = GameController.gameController.languageManager.GetTextValue("WormB1");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        partnerIndex = 2;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("WormA2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        partnerIndex = 1;
                        break;
                    case 6:
                        // Order 6 returns to an Apple key and keeps partnerIndex 0. It sits
                        // between the WormA2 line at order 5 and the WormB2 line at order 7.
                        text = GameController.gameController.languageManager.GetTextValue("Apple3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("WormB2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        partnerIndex = 2;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("WormA3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        partnerIndex = 1;
                        break;
                    case 9:
                        text = GameController.gameController.languageManager.GetTextValue("WormB3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        partnerIndex = 2;
                        break;
                    case 10:
                        // Order 10 is the second and last left-side line here, and again its side
                        // comes from the left initializer. From this order to the end, every line
                        // is a GREETING.
                        text = GameController.gameController.languageManager.GetTextValue("Cheese3_2");
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 11:
                        text = GameController.gameController.languageManager.GetTextValue("Apple4");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 12:
                        // The closing greetings come from each worm in turn. WormA4 has
                        // partnerIndex 1 at order 12, and WormB4 has partnerIndex 2 at order 13,
                        // the highest order this conversation accepts.
                        text = GameController.gameController.languageManager.GetTextValue("WormA4");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        partnerIndex = 1;
                        break;
                    case 13:
                        text = GameController.gameController.languageManager.GetTextValue("WormB4");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        partnerIndex = 2;
                        break;
                }
                break;
			// The YOGHURT conversation has 13 lines, orders 0 to 12. Even orders read Yoghurt keys
			// on the right, and odd orders read Cheese4_ keys on the left. Both sides greet at the
			// start (orders 0 and 1) and at the end (orders 11 and 12). The lines in between are
			// statements except one.
			case (int)GameController.CHARACTER.YOGHURT:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("Yoghurt1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                		// new Speech(YOGHURT as int, 1) gives the Cheese4_1 text with left true,
                		// order 1, GREETING and partnerIndex 0. The opening therefore has two
                		// greetings before statements begin at order 2.
                		text = GameController.gameController.languageManager.GetTextValue("Cheese4_1");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("Yoghurt2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 3:
                        // Order 3 holds the only QUESTION in this conversation. Every other line
                        // from order 2 to order 10 is a STATEMENT.
                        text = GameController.gameController.languageManager.GetTextValue("Cheese4_2");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("Yoghurt3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese4_3");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("Yoghurt4");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese4_4");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("Yoghurt5");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 9:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese4_5");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 10:
                        text = GameController.gameController.languageManager.GetTextValue("Yoghurt6");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 11:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese4_6");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 12:
                        text = GameController.gameController.languageManager.GetTextValue("Yoghurt7");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                break;
			// The GARBAGE conversation has 11 lines, orders 0 to 10. Even orders read Garbage keys
			// on the right, and odd orders read Cheese5_ keys on the left. Its sides and
			// intonations match SHAMAN at every order except one. It opens with a right-side
			// greeting and closes with greetings at orders 9 and 10.
			case (int)GameController.CHARACTER.GARBAGE:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("Garbage1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese5_1");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("Garbage2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese5_2");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("Garbage3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese5_3");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("Garbage4");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 7:
                        // Order 7 is where this conversation differs from SHAMAN. The Cheese5_4
                        // line is a STATEMENT, so only orders 1, 3 and 5 are questions here.
                        text = GameController.gameController.languageManager.GetTextValue("Cheese5_4");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("Garbage5");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 9:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese5_5");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 10:
                        text = GameController.gameController.languageManager.GetTextValue("Garbage6");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                break;
			// The COUNTRYMAN conversation has 13 lines, orders 0 to 12. Even orders read
			// Countryman keys on the right, and odd orders read Cheese6_ keys on the left. Every
			// right-side line between the opening and closing greetings is a STATEMENT. The left
			// side asks only at orders 3, 5 and 7.
			case (int)GameController.CHARACTER.COUNTRYMAN:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("Countryman1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                        // Unlike SHAMAN and GARBAGE, the first left-side line here is a STATEMENT
                        // rather than a question. Example: order 1 gives the Cheese6_1 text, left
                        // true, order 1, STATEMENT and partnerIndex 0.
                        text = GameController.gameController.languageManager.GetTextValue("Cheese6_1");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("Countryman2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese6_2");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("Countryman3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese6_3");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("Countryman4");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese6_4");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("Countryman5");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 9:
                        // Order 9 is a left-side STATEMENT and order 10 a right-side STATEMENT.
                        // The exchange then closes with a left greeting at 11 and a right greeting
                        // at 12, the highest order accepted here.
                        text = GameController.gameController.languageManager.GetTextValue("Cheese6_5");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 10:
                        text = GameController.gameController.languageManager.GetTextValue("Countryman6");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 11:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese6_6");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 12:
                        text = GameController.gameController.languageManager.GetTextValue("Countryman7");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                break;
			// The REDBERRY conversation has 10 lines, orders 0 to 9. Even orders read RedBerry
			// keys on the right, and odd orders read Cheese7_ keys on the left. Each pair of
			// orders 2k and 2k+1 shares one intonation: greeting, statement, question, statement,
			// greeting. Order 9 is the last line, so this conversation ends on the left side.
			case (int)GameController.CHARACTER.REDBERRY:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("RedBerry1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese7_1");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("RedBerry2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese7_2");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 4:
                        // Order 4 is a QUESTION asked from the right side, and the left-side reply
                        // at order 5 is a QUESTION as well. In this conversation, questions are
                        // not tied to one side.
                        text = GameController.gameController.languageManager.GetTextValue("RedBerry3");
                        left = false;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese7_3");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("RedBerry4");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese7_4");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("RedBerry5");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 9:
                        // new Speech(REDBERRY as int, 9) gives the Cheese7_5 text, left true,
                        // order 9 and GREETING. Any order of 10 or more matches no case and leaves
                        // text null.
                        text = GameController.gameController.languageManager.GetTextValue("Cheese7_5");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                break;
			// The LOBSTER conversation has 9 lines, orders 0 to 8, the shortest here. Even orders
			// read Lobster keys on the right, and odd orders read Cheese8_ keys on the left.
			// Orders 0 to 5 follow the same paired pattern as REDBERRY: greetings, then
			// statements, then questions. The conversation ends on the right at order 8.
			case (int)GameController.CHARACTER.LOBSTER:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("Lobster1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese8_1");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("Lobster2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese8_2");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("Lobster3");
                        left = false;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese8_3");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("Lobster4");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 7:
                        // Order 7 breaks the pairing. This left-side line is a GREETING, while the
                        // right-side line before it at order 6 is a STATEMENT. Order 8 then ends
                        // the conversation with a right-side greeting.
                        text = GameController.gameController.languageManager.GetTextValue("Cheese8_4");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("Lobster5");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                break;
			// The BARMAN conversation has 13 lines, orders 0 to 12, and three right-side speakers.
			// Barman keys set partnerIndex to 1, Wine keys set it to 2, and Beer keys leave it at
			// 0. Here partnerIndex 0 belongs to the Beer lines, unlike APPLE, where 0 marks the
			// Apple lines. Cheese9_ lines are on the left with partnerIndex 0.
			case (int)GameController.CHARACTER.BARMAN:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("Barman1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        // Example: order 0 gives the Barman1 text, left false, order 0, GREETING
                        // and partnerIndex 1. Every Barman line in this conversation (orders 0, 2,
                        // 4 and 11) carries partnerIndex 1.
                        partnerIndex = 1;
                        break;
                    case 1:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese9_1");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("Barman2");
                        left = false;
                        this.order = order;
                        intonation = QUESTION;
                        partnerIndex = 1;
                        break;
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese9_2");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("Barman3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        partnerIndex = 1;
                        break;
                    case 5:
                        // Beer lines set no partnerIndex and keep 0. Order 5 gives the Beer1 text,
                        // left false, QUESTION and partnerIndex 0. Order 6 then gives Wine1 with
                        // partnerIndex 2, and Beer and Wine keep alternating through order 9.
                        text = GameController.gameController.languageManager.GetTextValue("Beer1");
                        left = false;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("Wine1");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        partnerIndex = 2;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("Beer2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("Wine2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        partnerIndex = 2;
                        break;
                    case 9:
                        text = GameController.gameController.languageManager.GetTextValue("Beer3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 10:
                        // Order 10 brings the dialogue back to the left side after five
                        // consecutive right-side lines at orders 5 to 9.
                        text = GameController.gameController.languageManager.GetTextValue("Cheese9_3");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 11:
                        text = GameController.gameController.languageManager.GetTextValue("Barman4");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        partnerIndex = 1;
                        break;
                    case 12:
                        // Order 12, a left-side GREETING, ends this conversation. No right-side
                        // line follows it.
                        text = GameController.gameController.languageManager.GetTextValue("Cheese9_4");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                break;
			// The VETERAN conversation has 13 lines, orders 0 to 12. Even orders read Veteran keys
			// on the right, and odd orders read Cheese11_ keys on the left. Only order 0 is a
			// greeting. Every other line is a statement apart from two left-side questions.
			case (int)GameController.CHARACTER.VETERAN:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("Veteran1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese11_1");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("Veteran2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese11_2");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("Veteran3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 5:
                        // Order 5 is the first of the two questions here, both asked from the left
                        // at orders 5 and 9. Each is followed by a right-side STATEMENT at the
                        // next order.
                        text = GameController.gameController.languageManager.GetTextValue("Cheese11_3");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("Veteran4");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese11_4");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("Veteran5");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 9:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese11_5");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 10:
                        text = GameController.gameController.languageManager.GetTextValue("Veteran6");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 11:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese11_6");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 12:
                        // Order 12 closes the conversation with a right-side STATEMENT, so this
                        // exchange has no closing greeting.
                        text = GameController.gameController.languageManager.GetTextValue("Veteran7");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                }
                break;
			// The LIFERING conversation has 14 lines, orders 0 to 13. Even orders read LifeRing
			// keys on the right, and odd orders read Cheese12_ keys on the left. It opens with
			// greetings from both sides at orders 0 and 1 and ends on the left with a greeting at
			// order 13.
			case (int)GameController.CHARACTER.LIFERING:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("LifeRing1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese12_1");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("LifeRing2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese12_2");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("LifeRing3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese12_3");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("LifeRing4");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese12_4");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("LifeRing5");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 9:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese12_5");
                        left = true;
                        this.order = order;
                        // Orders 9, 10 and 11 are three questions in a row across both sides. They
                        // are followed by a right-side STATEMENT at order 12 and the closing
                        // left-side GREETING at 13.
                        intonation = QUESTION;
                        break;
                    case 10:
                        text = GameController.gameController.languageManager.GetTextValue("LifeRing6");
                        left = false;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 11:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese12_6");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 12:
                        text = GameController.gameController.languageManager.GetTextValue("LifeRing7");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 13:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese12_7");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                break;
			// The BURGER conversation has 13 lines, orders 0 to 12. Even orders read Burger keys
			// on the right, and odd orders read Cheese13_ keys on the left. The left side asks at
			// orders 3 and 5, and each question is answered by a right-side statement. Greetings
			// open at orders 0 and 1 and close at orders 11 and 12.
			case (int)GameController.CHARACTER.BURGER:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("Burger1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese13_1");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("Burger2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese13_2");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("Burger3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese13_3");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("Burger4");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese13_4");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("Burger5");
                        left = false;
                        this.order = order;
                        // Order 8 reverses the earlier direction. This right-side line is a
                        // QUESTION, answered by a left-side STATEMENT at order 9.
                        intonation = QUESTION;
                        break;
                    case 9:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese13_5");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 10:
                        text = GameController.gameController.languageManager.GetTextValue("Burger6");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 11:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese13_6");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 12:
                        text = GameController.gameController.languageManager.GetTextValue("Burger7");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                break;
			// The COFFEE conversation has 11 lines, orders 0 to 10. Even orders read Coffee keys
			// on the right, and odd orders read Cheese15_ keys on the left. Greetings open at
			// orders 0 and 1 and close at orders 9 and 10, and every other line is a statement
			// except one.
			case (int)GameController.CHARACTER.COFFEE:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("Coffee1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese15_1");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("Coffee2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese15_2");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("Coffee3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese15_3");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("Coffee4");
                        left = false;
                        this.order = order;
                        // Order 6 holds the only question in this conversation, and it is asked
                        // from the right side.
                        intonation = QUESTION;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese15_4");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("Coffee5");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 9:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese15_5");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 10:
                        text = GameController.gameController.languageManager.GetTextValue("Coffee6");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                break;
			// The COCONUT conversation has 12 lines, orders 0 to 11. Even orders read Coconut keys
			// on the right, and odd orders read Cheese16_ keys on the left. It opens and closes
			// with a greeting from each side and ends on the left at order 11.
			case (int)GameController.CHARACTER.COCONUT:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("Coconut1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese16_1");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("Coconut2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese16_2");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("Coconut3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese16_3");
                        left = true;
                        this.order = order;
                        // Order 5 is the only QUESTION in this conversation and is asked from the
                        // left. It is answered at order 6 by a right-side STATEMENT.
                        intonation = QUESTION;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("Coconut4");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese16_4");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("Coconut5");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 9:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese16_5");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 10:
                        text = GameController.gameController.languageManager.GetTextValue("Coconut6");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 11:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese16_6");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                break;
			// The FIG conversation has 12 lines, orders 0 to 11. Even orders read Fig keys on the
			// right, and odd orders read Cheese17_ keys on the left. Like COUNTRYMAN, the first
			// left line is a STATEMENT and the left side asks at orders 3, 5 and 7. Orders 10 and
			// 11 close with greetings, so the conversation ends on the left.
			case (int)GameController.CHARACTER.FIG:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("Fig1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese17_1");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("Fig2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese17_2");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("Fig3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese17_3");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("Fig4");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese17_4");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("Fig5");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 9:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese17_5");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 10:
                        text = GameController.gameController.languageManager.GetTextValue("Fig6");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 11:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese17_6");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                break;
			// The PELMEN conversation has 14 lines, orders 0 to 13. Even orders read Pelmen keys
			// on the right, and odd orders read Cheese19_ keys on the left. The left side asks at
			// orders 5, 7 and 9. Greetings close the exchange at orders 12 and 13, ending on the
			// left.
			case (int)GameController.CHARACTER.PELMEN:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("Pelmen1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese19_1");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("Pelmen2");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese19_2");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("Pelmen3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese19_3");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("Pelmen4");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese19_4");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("Pelmen5");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 9:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese19_5");
                        left = true;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 10:
                        text = GameController.gameController.languageManager.GetTextValue("Pelmen6");
                        left = false;
                        this.order = order;
                        // Order 10 is a right-side QUESTION that follows the left-side question at
                        // order 9. The left-side reply at order 11 is a STATEMENT.
                        intonation = QUESTION;
                        break;
                    case 11:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese19_6");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 12:
                        text = GameController.gameController.languageManager.GetTextValue("Pelmen7");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 13:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese19_7");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                break;
			// The WISECHEESE conversation is the longest, with 22 lines, orders 0 to 21. Through
			// order 19, even orders read WiseCheese keys on the right and odd orders read
			// Cheese20_ keys on the left. The last two orders break that alternation. Here the
			// right side does most of the asking.
			case (int)GameController.CHARACTER.WISECHEESE:
                switch (order)
                {
                    case 0:
                        text = GameController.gameController.languageManager.GetTextValue("WiseCheese1");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 1:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese20_1");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 2:
                        text = GameController.gameController.languageManager.GetTextValue("WiseCheese2");
                        left = false;
                        this.order = order;
                        // From order 2 onward, the right side asks at orders 2, 6, 8, 10, 12 and
                        // 14 and makes statements at orders 4, 16 and 18. Every left-side line
                        // from order 1 through order 19 is a STATEMENT.
                        intonation = QUESTION;
                        break;
                    case 3:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese20_2");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 4:
                        text = GameController.gameController.languageManager.GetTextValue("WiseCheese3");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 5:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese20_3");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 6:
                        text = GameController.gameController.languageManager.GetTextValue("WiseCheese4");
                        left = false;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 7:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese20_4");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 8:
                        text = GameController.gameController.languageManager.GetTextValue("WiseCheese5");
                        left = false;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 9:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese20_5");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 10:
                        text = GameController.gameController.languageManager.GetTextValue("WiseCheese6");
                        left = false;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 11:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese20_6");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 12:
                        text = GameController.gameController.languageManager.GetTextValue("WiseCheese7");
                        left = false;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 13:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese20_7");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 14:
                        text = GameController.gameController.languageManager.GetTextValue("WiseCheese8");
                        left = false;
                        this.order = order;
                        intonation = QUESTION;
                        break;
                    case 15:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese20_8");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 16:
                        text = GameController.gameController.languageManager.GetTextValue("WiseCheese9");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 17:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese20_9");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 18:
                        text = GameController.gameController.languageManager.GetTextValue("WiseCheese10");
                        left = false;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 19:
                        text = GameController.gameController.languageManager.GetTextValue("Cheese20_10");
                        left = true;
                        this.order = order;
                        intonation = STATEMENT;
                        break;
                    case 20:
                        // Order 20 is a second consecutive left-side line after order 19. It reads
                        // key Cheese20_11 and gives left true, order 20 and GREETING. The side of
                        // a line therefore cannot be derived from whether its order is even or
                        // odd, and the left field has to be read.
                        text = GameController.gameController.languageManager.GetTextValue("Cheese20_11");
                        left = true;
                        this.order = order;
                        intonation = GREETING;
                        break;
                    case 21:
                        // Order 21 is the right-side closing greeting and the highest order any
                        // conversation accepts. Example: new Speech(WISECHEESE as int, 21) gives
                        // the WiseCheese11 text, left false, order 21, GREETING and partnerIndex
                        // 0.
                        text = GameController.gameController.languageManager.GetTextValue("WiseCheese11");
                        left = false;
                        this.order = order;
                        intonation = GREETING;
                        break;
                }
                // The final outer case still needs its break. C# forbids control reaching the end
                // of a switch section even when no case follows it.
                break;
        }
    }

}
