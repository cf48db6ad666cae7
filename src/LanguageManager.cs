/*
 * Keeps the menu texts as arrays of seven translations and picks one by a language index read from
 * PlayerPrefs on each use. Awake publishes the instance in a static field and keeps its object
 * across scene loads. roomsNames builds four numbered room titles from the private room word in
 * the current language.
 */
using UnityEngine;

/// <summary>
/// Texts of the menus, one for each language in the order of GUIs' fonts: en, pl, de, ru, fr, ja, ko
/// </summary>
public class LanguageManager : MonoBehaviour
{
	public static LanguageManager Instance;

	/// <summary>
	/// Every array keeps seven entries in the same language order, because callers index them by
	/// language.
	/// </summary>
	public string[] loginMessage = {"Signing in...", "Logowanie...", "Anmeldung...", "Вход...", "Connexion...", "サインイン中...", "로그인 중..."};
	public string[] loginError = {"Sign-in failed", "Logowanie nie powiodło się", "Anmeldung fehlgeschlagen", "Не удалось войти", "Échec de la connexion", "サインインに失敗しました", "로그인에 실패했습니다"};
	public string[] loadCloudDataMessage = {"Loading your progress...", "Wczytywanie postępów...", "Fortschritt wird geladen...", "Загрузка прогресса...", "Chargement de la progression...", "進行状況を読み込み中...", "진행 상황을 불러오는 중..."};
	public string[] loadDataError = {"Could not load your progress", "Nie udało się wczytać postępów", "Fortschritt konnte nicht geladen werden", "Не удалось загрузить прогресс", "Impossible de charger la progression", "進行状況を読み込めませんでした", "진행 상황을 불러오지 못했습니다"};
	public string[] exitMessage = {"Do you want to quit?", "Czy chcesz wyjść?", "Möchtest du das Spiel beenden?", "Выйти из игры?", "Voulez-vous quitter ?", "ゲームを終了しますか？", "게임을 종료하시겠습니까?"};
	public string[] PostMsgSuccess = {"Posted!", "Opublikowano!", "Gepostet!", "Опубликовано!", "Publié !", "投稿しました！", "게시했습니다!"};
	public string[] PostMsgFailed = {"Posting failed", "Publikacja nie powiodła się", "Posten fehlgeschlagen", "Не удалось опубликовать", "Échec de la publication", "投稿に失敗しました", "게시에 실패했습니다"};
	public string[] loadLevel = {"Loading...", "Wczytywanie...", "Lädt...", "Загрузка...", "Chargement...", "読み込み中...", "로딩 중..."};
	public string[] giveFiveMessage = {"Rate us", "Oceń nas", "Bewerte uns", "Оцените нас", "Notez-nous", "評価する", "평가하기"};
	public string[] notNow = {"Not now", "Nie teraz", "Nicht jetzt", "Не сейчас", "Pas maintenant", "後で", "나중에"};
	public string[] thank = {"Enjoying the game?", "Podoba ci się gra?", "Gefällt dir das Spiel?", "Нравится игра?", "Vous aimez le jeu ?", "ゲームを楽しんでいますか？", "게임이 마음에 드세요?"};
	public string[] levelCompleted = {"Level complete!", "Poziom ukończony!", "Level geschafft!", "Уровень пройден!", "Niveau terminé !", "レベルクリア！", "레벨 완료!"};
	public string[] levelCompletedZeroStars = {"Complete! Now try for the stars", "Ukończone! Teraz zbierz gwiazdki", "Geschafft! Jetzt hol dir die Sterne", "Пройдено! Теперь соберите звёзды", "Terminé ! Visez les étoiles", "クリア！次は星を集めよう", "완료! 이제 별을 모아 보세요"};
	public string[] levelCompleted2 = {"I solved this level!", "Rozwiązałem ten poziom!", "Ich habe dieses Level gelöst!", "Я прошёл этот уровень!", "J'ai réussi ce niveau !", "このレベルをクリアした！", "이 레벨을 깼어요!"};
	public string[] challenge = {"Challenge", "Wyzwanie", "Herausforderung", "Испытание", "Défi", "チャレンジ", "도전"};
	/// <summary>
	/// Private, and reached only through roomsNames.
	/// </summary>
	private string[] room = {"Room", "Pokój", "Raum", "Комната", "Salle", "ルーム", "방"};

	/// <summary>
	/// PlayerPrefs "Language", set by GUIs' language buttons; 0 when unset
	/// </summary>
	public int language
	{
		// GetInt gives 0 for a missing key, so an unset language reads the first entry, English. A
		// stored value outside 0 to 6 makes any array lookup throw IndexOutOfRangeException.
		get { return PlayerPrefs.GetInt("Language"); }
	}
	/// <summary>
	/// The four room titles in the current language
	/// </summary>
	public string[] roomsNames
	{
		get
		{
			// A new array on each read. For example, with language 1 the titles are "Pokój 1"
			// through "Pokój 4".
			string[] names = new string[4];
			for(int i = 0; i < names.Length; i++)
			{
				// language is read from PlayerPrefs again for each of the four titles.
				names[i] = room[language] + " " + (i + 1);
			}
			return names;
		}
	}

	void Awake()
	{
		// Whichever instance ran Awake last is the one Instance points to.
		Instance = this;
		// The object survives Application.LoadLevel, which is why Scenes.BuildMenu makes one only
		// when none exists yet.
		DontDestroyOnLoad(this.gameObject);
	}
}
