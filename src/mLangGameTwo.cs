/*
 * Translates fifteen UI Text captions when a level finishes loading, using the same language
 * numbers and strings as mLangGame plus one more caption, wingman. OnLevelWasLoaded reads
 * DataStoreScript.data.language, and the one block whose constant matches writes all fifteen
 * labels. A value outside 1 to 7 leaves every caption as it was set in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// It has no state beyond the Text references and acts only when Unity sends OnLevelWasLoaded.
/// </summary>
public class mLangGameTwo : MonoBehaviour
{


    /// <summary>
    /// All fifteen references must be set in the Inspector. A null one makes the matching block
    /// throw partway through, and the labels after it keep their old text.
    /// </summary>
    public Text pilotdead;
    public Text send;
    public Text accept;
    public Text touchtoclose;
    public Text paused;
    public Text tiltsens;
    public Text jopadsens;
    public Text layout;
    public Text tiltOne;
    public Text tiltTwo;
    public Text JPOne;
    public Text JPTwo;
    public Text quit;
    public Text resume;
    /// <summary>
    /// wingman is the only caption that mLangGame lacks. Every language block here ends by
    /// assigning it, so a scene using this component needs that extra label wired.
    /// </summary>
    public Text wingman;


    /// <summary>
    /// The language field is dereferenced in every test, so DataStoreScript.data has to be created
    /// before any level load reaches this object. The tests are independent ifs on distinct
    /// constants, so no more than one block ever runs, whatever their order.
    /// </summary>
    private void OnLevelWasLoaded()
    {
        // Value 1 selects the Russian strings. Only this set ends the send and accept prompts with
        // a question mark.
        if (DataStoreScript.data.language == 1)
        {
                pilotdead.text = "ваш пилот мертв";
                send.text = "Отправить другое?";
                accept.text = "Принять поражение?";
                touchtoclose.text = "Нажмите, чтобы закрыть";
                paused.text = "Приостановлено";
                tiltsens.text = "Чувствительность к углу наклона";
                jopadsens.text = "Джойстик чувствительность";
                layout.text = "схема управления";
                tiltOne.text = "Наклон 1";
                tiltTwo.text = "Наклон 2";
                // In this block, as in the Spanish, Italian, German and Arabic ones, the joypad
                // labels are left in Latin script. Only the Chinese and Japanese sets translate
                // them.
                JPOne.text = "Joypad 1";
                JPTwo.text = "Joypad 2";
                quit.text = "Уволиться";
                resume.text = "Продолжить";
                wingman.text = "Дополнительное пилот";
        }

        // Value 3 selects the Spanish strings.
        if (DataStoreScript.data.language == 3)
        {
            pilotdead.text = "Su piloto está muerto";
            send.text = "Envie otro";
            accept.text = "Aceptar la derrota";
            touchtoclose.text = "Toque para cerrar";
            paused.text = "En pausa";
            tiltsens.text = "Sensibilidad a la inclinación";
            jopadsens.text = "sensibilidad Joypad";
            layout.text = "Controles de diseño";
            tiltOne.text = "Inclinación 1";
            tiltTwo.text = "Inclinación 2";
            JPOne.text = "Joypad 1";
            JPTwo.text = "Joypad 2";
            quit.text = "Dejar";
            resume.text = "Continuar";
            wingman.text = "piloto adicional";
        }

        // Value 2 selects the Italian strings, checked after 3 without any effect on the result.
        if (DataStoreScript.data.language == 2)
        {
            pilotdead.text = "Il vostro pilota è morto";
            send.text = "Mandane un altro";
            accept.text = "accettare la sconfitta";
            touchtoclose.text = "Toccare per chiudere";
            paused.text = "In pausa";
            tiltsens.text = "sensibilità all'inclinazione";
            jopadsens.text = "sensibilità joypad";
            layout.text = "layout di controllo";
            tiltOne.text = "Inclinazione 1";
            tiltTwo.text = "Inclinazione 2";
            JPOne.text = "Joypad 1";
            JPTwo.text = "Joypad 2";
            quit.text = "Smettere";
            resume.text = "continuare";
            wingman.text = "pilot Extra";
        }

        // Value 4 selects the German strings.
        if (DataStoreScript.data.language == 4)
        {
            pilotdead.text = "Ihr Pilot ist tot";
            send.text = "senden Sie eine andere";
            accept.text = "Niederlage akzeptieren";
            touchtoclose.text = "Berühren Sie, um zu schließen";
            paused.text = "Angehalten";
            tiltsens.text = "Neigungsempfindlichkeit";
            jopadsens.text = "Joypad -Empfindlichkeit";
            layout.text = "steuert das Layout";
            tiltOne.text = "Kippen 1";
            tiltTwo.text = "Kippen 2";
            JPOne.text = "Joypad 1";
            JPTwo.text = "Joypad 2";
            quit.text = "Verlassen";
            resume.text = "Fortsetzen";
            wingman.text = "zusätzliche Pilot";
        }

        // For example, language 5 fails the tests for 1, 3, 2 and 4, this block then writes
        // fifteen Chinese captions ending with wingman, and the remaining tests for 6 and 7 fail.
        if (DataStoreScript.data.language == 5)
        {
            pilotdead.text = "你的飞行员死亡";
            send.text = "再派";
            accept.text = "接受失败";
            touchtoclose.text = "触摸关闭";
            paused.text = "暂停";
            tiltsens.text = "倾斜灵敏度";
            jopadsens.text = "手柄的灵敏度";
            layout.text = "控制布局";
            tiltOne.text = "倾斜1";
            tiltTwo.text = "倾斜2";
            JPOne.text = "游戏手柄1";
            JPTwo.text = "游戏手柄2";
            quit.text = "退出";
            resume.text = "继续";
            wingman.text = "额外试点";
        }

        // Value 6 selects the Japanese strings.
        if (DataStoreScript.data.language == 6)
        {
            pilotdead.text = "あなたのパイロットは死んでいます";
            send.text = "別の送信";
            accept.text = "敗北を受け入れます";
            touchtoclose.text = "閉じるにタッチ";
            paused.text = "一時停止";
            tiltsens.text = "チルト感度";
            jopadsens.text = "ジョイパッドの感度";
            layout.text = "コントロールのレイアウト";
            tiltOne.text = "チルト1";
            tiltTwo.text = "チルト2";
            JPOne.text = "ジョイパッド1";
            JPTwo.text = "ジョイパッド2";
            quit.text = "やめます";
            resume.text = "続ける";
            wingman.text = "余分なパイロット";
        }

        // Value 7 selects the Arabic strings and is the final test. A value such as 0 or 8 passes
        // through every block untouched.
        if (DataStoreScript.data.language == 7)
        {
            pilotdead.text = "الطيار الخاص ميت";
            send.text = "ارسل اخر";
            accept.text = "قبول الهزيمة";
            touchtoclose.text = "المس ل إغلاق";
            paused.text = "توقف";
            tiltsens.text = "حساسية الميل";
            jopadsens.text = "حساسية المالي Joypad";
            layout.text = "تخطيط ضوابط";
            tiltOne.text = "الميل 1";
            tiltTwo.text = "الميل 2";
            JPOne.text = "Joypad 1";
            JPTwo.text = "Joypad 2";
            quit.text = "استقال";
            resume.text = "استمر";
            wingman.text = "الطيار اضافية";
        }
    }
    // Update is called once per frame
    private void Update()
    {
    }
}
