/*
 * Translates the menu's UI labels once, in Start, according to DataStoreScript.data.language.
 * Codes 1 to 7 each select a block of fixed strings: Russian, Italian, Spanish and German are
 * marked by comments, and codes 5, 6 and 7 hold Chinese, Japanese and Arabic text. Any other
 * value, including 0, leaves every label with the text it has in the scene. The blocks are
 * separate if statements on distinct values, so at most one runs. A language picked after Start
 * has no effect on these labels until the script starts again, for example when the scene reloads.
 */
using UnityEngine;

public class languageMenuScript : MonoBehaviour {
   
    /// <summary>
    /// Fields ending in Two, Three or Four hold a second copy of a word and get the same string as
    /// their partner in every block; for code 4, mainmenu and mainmenuTwo both become "Hauptmenü",
    /// and all four options fields become "Optionen".
    /// </summary>
    public   UnityEngine.UI.Text mainmenu;
    public   UnityEngine.UI.Text start;
    public   UnityEngine.UI.Text options;
    public   UnityEngine.UI.Text Fundit;
    public   UnityEngine.UI.Text exit;
    public   UnityEngine.UI.Text optionsTwo;
    public   UnityEngine.UI.Text difficulty;
    public   UnityEngine.UI.Text controls;
    public   UnityEngine.UI.Text credits;
    public   UnityEngine.UI.Text mainmenuTwo;
    public   UnityEngine.UI.Text difficultyTwo;
    public   UnityEngine.UI.Text easy;
    public   UnityEngine.UI.Text medium;
    public   UnityEngine.UI.Text hard;
    public   UnityEngine.UI.Text optionsFour;
    public   UnityEngine.UI.Text controlstwo;
    /// <summary>
    /// In every block, the L field of each tilt and joypad pair gets the number 1 and the R field
    /// gets 2.
    /// </summary>
    public   UnityEngine.UI.Text TiltR;
    public   UnityEngine.UI.Text TiltL;
    public   UnityEngine.UI.Text JPL;
    public   UnityEngine.UI.Text JPR;
    public   UnityEngine.UI.Text OptionsThree;
    public   UnityEngine.UI.Text selectlvl;
    public   UnityEngine.UI.Text mtut;
    public   UnityEngine.UI.Text wtut;
    /// <summary>
    /// one to five take a level name with its digit; Russian writes the first one in a different
    /// form from the others.
    /// </summary>
    public   UnityEngine.UI.Text one;
    public   UnityEngine.UI.Text two;
    public   UnityEngine.UI.Text three;
    public   UnityEngine.UI.Text four;
    public   UnityEngine.UI.Text five;
    public   UnityEngine.UI.Text back;
    public   UnityEngine.UI.Text backTwo;
    public   UnityEngine.UI.Text next;
    public   UnityEngine.UI.Text selectlvltwo;
    public   UnityEngine.UI.Text language;



    // Use this for initialization
    void Start () {

        //russian
        if(DataStoreScript.data.language==1)
        {
            // Every field written in a block is dereferenced, so each one must be assigned in the
            // Inspector. For codes 1 to 7, Start stops at the first unassigned label, and the
            // labels after it keep their scene text.
            mainmenu.text="главное меню";
            start.text="Начало";
            options.text="Опции";
            Fundit.text="Реклама";
            exit.text="Выход";
            optionsTwo.text="Опции";
            difficulty.text="трудность";
            controls.text="управления";
            credits.text="кредиты";
            mainmenuTwo.text="главное меню";
            difficultyTwo.text="трудность";
            easy.text="легко";
            medium.text="средний";
            hard.text="жесткий";
            TiltL.text="наклона 1";
            TiltR.text="наклона 2";
            JPL.text="джойстика 1";
            JPR.text="джойстика 2";
            OptionsThree.text="Опции";
            optionsFour.text="Опции";
            selectlvl.text="выберите уровень";
            mtut.text="Движение учебник";
            wtut.text="учебник оружие";
            one.text="1-й уровень";
            two.text="Уровень 2";
            three.text="Уровень 3";
            four.text="Уровень 4";
            five.text="Уровень 5";
            back.text="назад";
            backTwo.text="назад";
            next.text="Следующий";
            selectlvltwo.text="выберите уровень";
            language.text="язык";
        }

        //italian
        if(DataStoreScript.data.language==2)
        {
            // Italian strings, in the same field order as the Russian block. A label added to the
            // class needs a line in all seven blocks, or it keeps its scene text in some
            // languages.
            mainmenu.text="Menu principale";
            start.text="Cominciare";
            options.text="Opzioni";
            Fundit.text="finanziarlo";
            exit.text="Uscita";
            optionsTwo.text="Opzioni";
            difficulty.text="difficoltà";
            controls.text="controlli";
            credits.text="crediti";
            mainmenuTwo.text="Menu principale";
            difficultyTwo.text="difficoltà";
            easy.text="facile";
            medium.text="medio";
            hard.text="difficile";
            TiltL.text="inclinazione 1";
            TiltR.text="inclinazione 2";
            JPL.text="joypad 1";
            JPR.text="joypad 2";
            OptionsThree.text="Opzioni";
            optionsFour.text="Opzioni";
            selectlvl.text="Seleziona il livello";
            mtut.text="movimento tutorial";
            wtut.text="armi Tutorial";
            one.text="Livello 1";
            two.text="Livello 2";
            three.text="Livello 3";
            four.text="Livello 4";
            five.text="Livello 5";
            back.text="Indietro";
            backTwo.text="Indietro";
            next.text="Il prossimo";
            selectlvltwo.text="Seleziona il livello";
            language.text="lingua";
        }
        //spanish
        if(DataStoreScript.data.language==3)
        {
            // Spanish strings; the field order matches the other blocks.
            mainmenu.text="Menú principal";
            start.text="Empezar";
            options.text="Opciones";
            Fundit.text="financiarla";
            exit.text="Salida";
            optionsTwo.text="Opciones";
            difficulty.text="Dificultad";
            controls.text="Controles";
            credits.text="Créditos";
            mainmenuTwo.text="Menú principal";
            difficultyTwo.text="Dificultad";
            easy.text="Fácil";
            medium.text="Medio";
            hard.text="Difícil";
            TiltL.text="Inclinación 1";
            TiltR.text="Inclinación 2";
            JPL.text="joypad 1";
            JPR.text="joypad 2";
            OptionsThree.text="Opciones";
            optionsFour.text="Opciones";
            selectlvl.text="Selecciona el nivel";
            mtut.text="tutorial Movimiento";
            wtut.text="Armas tutorial";
            one.text="Nivel 1";
            two.text="Nivel 2";
            three.text="Nivel 3";
            four.text="Nivel 4";
            five.text="Nivel 5";
            back.text="espalda";
            backTwo.text="espalda";
            next.text="Siguiente";
            selectlvltwo.text="Selecciona el nivel";
            language.text="idioma";
        }
        //german
        if(DataStoreScript.data.language==4)
        {
            // German strings; the field order matches the other blocks.
            mainmenu.text="Hauptmenü";
            start.text="Anfang";
            options.text="Optionen";
            Fundit.text="Finanzieren es";
            exit.text="Ausgang";
            optionsTwo.text="Optionen";
            difficulty.text="Schwierigkeit";
            controls.text="Kontrollen";
            credits.text="Credits";
            mainmenuTwo.text="Hauptmenü";
            difficultyTwo.text="Schwierigkeit";
            easy.text="Einfach";
            medium.text="Medium";
            hard.text="Hart";
            TiltL.text="Kippen 1";
            TiltR.text="Kippen 2";
            JPL.text="joypad 1";
            JPR.text="joypad 2";
            OptionsThree.text="Optionen";
            optionsFour.text="Optionen";
            selectlvl.text="Wählen Sie die Ebene";
            mtut.text="Bewegung Tutorial";
            wtut.text="Waffen Tutorial";
            one.text="Stufe 1";
            two.text="Stufe 2";
            three.text="Stufe 3";
            four.text="Stufe 4";
            five.text="Stufe 5";
            back.text="Zurück";
            backTwo.text="Zurück";
            next.text="Nächster";
            selectlvltwo.text="Wählen Sie die Ebene";
            language.text="Sprache";
        }
        // No label comment marks codes 5 to 7; by their text they are Chinese, Japanese and
        // Arabic.
        if(DataStoreScript.data.language==5)
        {
            // Chinese level names put the digit before the level word, for example "1级".
            mainmenu.text="主菜单";
            start.text="开始";
            options.text="选项";
            Fundit.text="基金吧";
            exit.text="出口";
            optionsTwo.text="选项";
            difficulty.text="困难";
            controls.text="控制";
            credits.text="积分";
            mainmenuTwo.text="主菜单";
            difficultyTwo.text="困难";
            easy.text="容易";
            medium.text="中";
            hard.text="硬";
            TiltL.text="倾斜 1";
            TiltR.text="倾斜 2";
            JPL.text="手柄 1";
            JPR.text="手柄 2";
            OptionsThree.text="选项";
            optionsFour.text="选项";
            selectlvl.text="选择级别";
            mtut.text="运动教程";
            wtut.text="武器教程";
            one.text="1级";
            two.text="2级";
            three.text="3级";
            four.text="4级";
            five.text="5级";
            back.text="背部";
            backTwo.text="背部";
            next.text="下一个";
            selectlvltwo.text="选择级别";
            language.text="语言";
        }
        if(DataStoreScript.data.language==6)
        {
            // Japanese strings, with the digit written after the level word.
            mainmenu.text="メインメニュー";
            start.text="開始";
            options.text="オプション";
            Fundit.text="それを資金";
            exit.text="出口";
            optionsTwo.text="オプション";
            difficulty.text="困難";
            controls.text="コントロール";
            credits.text="クレジット";
            mainmenuTwo.text="メインメニュー";
            difficultyTwo.text="困難";
            easy.text="簡単に";
            medium.text="中";
            hard.text="ハード";
            TiltL.text="チルト 1";
            TiltR.text="チルト 2";
            JPL.text="ジョイパッド 1";
            JPR.text="ジョイパッド 2";
            OptionsThree.text="オプション";
            optionsFour.text="オプション";
            selectlvl.text="選択レベル";
            mtut.text="運動のチュートリアル";
            wtut.text="武器のチュートリアル";
            one.text="レベル1";
            two.text="レベル2";
            three.text="レベル3";
            four.text="レベル4";
            five.text="レベル5";
            back.text="バック";
            backTwo.text="バック";
            next.text="次";
            selectlvltwo.text="選択レベル";
            language.text="言語";
        }
        if(DataStoreScript.data.language==7)
        {
            // Arabic strings; JPL and JPR mix Arabic and Latin script with the digit attached.
            mainmenu.text="القائمة الرئيسية";
            start.text="بداية";
            options.text="خيارات";
            Fundit.text="تمويل ذلك";
            exit.text="خروج";
            optionsTwo.text="خيارات";
            difficulty.text="صعوبة";
            controls.text="ضوابط";
            credits.text="ائتمانات";
            mainmenuTwo.text="القائمة الرئيسية";
            difficultyTwo.text="صعوبة";
            easy.text="سهل";
            medium.text="متوسط";
            hard.text="الصعب";
            TiltL.text="إمالة 1";
            TiltR.text="إمالة 2";
            JPL.text="المالي Joypad1";
            JPR.text="المالي Joypad2";
            OptionsThree.text="خيارات";
            optionsFour.text="خيارات";
            selectlvl.text="اختر المستوى";
            mtut.text="حركة تعليمي";
            wtut.text="الأسلحة تعليمي";
            one.text="المرحلة 1";
            two.text="المرحلة 2";
            three.text="المرحلة 3";
            four.text="المرحلة 4";
            five.text="المرحلة 5";
            back.text="الى الخلف";
            backTwo.text="الى الخلف";
            next.text="التالى";
            selectlvltwo.text="اختر المستوى";
            language.text="لغة";
        }
    
    }
	
	// Update is called once per frame
	void Update () {
	
	}

}
