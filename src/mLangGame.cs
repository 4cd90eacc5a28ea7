/*
 * Replaces the captions of fourteen UI Text elements with translated strings each time a level
 * finishes loading, choosing the set from the integer DataStoreScript.data.language. The Unity
 * message OnLevelWasLoaded reads that value, and whichever of the seven blocks matches it writes
 * all fourteen captions while the other blocks are skipped. A value outside 1 to 7 matches no
 * block, so the captions keep whatever text they already had in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// As a MonoBehaviour it does nothing until Unity sends OnLevelWasLoaded, and it keeps no state
/// besides the Text references below.
/// </summary>
public class mLangGame : MonoBehaviour
{
    /// <summary>
    /// Every reference here has to be assigned in the Inspector whenever a supported language is
    /// active. Each matching block writes to all fourteen with no null check, so one missing
    /// reference throws a NullReferenceException and the captions after it are left untranslated.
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
    /// DataStoreScript.data must already exist when this runs, because every test dereferences it
    /// before comparing language. The tests are separate if statements rather than else-if, but
    /// each compares against a different constant, so at most one block runs and their order (1, 3,
    /// 2, 4, 5, 6, 7) has no effect.
    /// </summary>
    private void OnLevelWasLoaded()
    {
        // Value 1 writes the Russian set. The send and accept prompts keep a question mark here,
        // while the other languages leave it out.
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
                // The two joypad labels stay in Latin script for the Russian, Spanish, Italian,
                // German and Arabic sets. Only the Chinese and Japanese blocks translate them.
                JPOne.text = "Joypad 1";
                JPTwo.text = "Joypad 2";
                quit.text = "Уволиться";
                resume.text = "Продолжить";
        }

        // Value 3 writes the Spanish set.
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
        }

        // Value 2 writes the Italian set, even though its test comes after the one for 3.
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
        }

        // Value 4 writes the German set.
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
        }

        // For example, with language set to 5 the tests for 1, 3, 2 and 4 fail, this block sets
        // all fourteen captions to Chinese, and the tests for 6 and 7 then fail as well.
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
        }

        // Value 6 writes the Japanese set.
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
        }

        // Value 7 writes the Arabic set, the last test. Any other value, such as 0, falls through
        // every block and leaves the scene text unchanged.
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
        }
    }
    // Update is called once per frame
    private void Update()
    {
    }
}
