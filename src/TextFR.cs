/*
 * Holds the game's French interface text as public static strings and string arrays, with no
 * methods and no instance state. A single string is reached by its field name, and an array entry
 * only by its position, so the index of an entry is part of its meaning: inserting or removing one
 * shifts every later entry in that array. Many entries are fragments with leading or trailing
 * spaces or line breaks, built to be joined with numbers, names or other fragments. Some hold
 * literal tokens such as %1, %2, XXX or XXXX that nothing in this class replaces. None of the
 * fields is const or readonly, so any code can reassign a string or an array slot at runtime.
 */
using UnityEngine;

/// <summary>
/// A non-static class with only static fields. Nothing needs to be created or set up before use:
/// every initializer runs when the type is first touched, and all arrays are built at that point.
/// An instance could be created but would carry no data of its own.
/// </summary>
public class TextFR {
	/// <summary>
	/// The ranked-play messages from here through RANK_DOWN are whole sentences with no leading or
	/// trailing separator. Unlike many of the fragments further down, they are complete as they
	/// stand and need nothing joined to them.
	/// </summary>
	public static string RANKED_PLAY_IS_UNAVAILIABLE	= "Classé jeu n'est pas disponible en ce moment.";
	public static string PLAY_RANKED_GAME_NOW			= "Jouer à un jeu avec classement maintenant.";
	public static string MY_RANK						= "Mon classement";
	public static string RANK_UP 						= "Votre classement s'est amélioré!";
	public static string WINS_NEEDED 					= "Je veux plus de combats pour augmenter votre classement.";
	public static string RANK_DOWN 						= "Vous avez été rétrogradé en bas un rang!";
	/// <summary>
	/// A complete sentence with no placeholder. Any amount or resource name would have to be shown
	/// separately, because this text has no slot to receive one.
	/// </summary>
	public static string RESOURCES_REFRESHED 			= "Les ressources ont été rafraîchi en raison de votre victoire.";
	/// <summary>
	/// The digit and percent sign in this sentence are stored as literal characters. Nothing in
	/// this class fills or changes them, and the same is true of energyUse and energyGain below.
	/// </summary>
	public static string minimumCards 					= "Vous devez avoir au moins 1% de cartes dans votre deck à battre.";
	/// <summary>
	/// The count of five raids is part of the literal sentence, and so is the five in getBoost.
	/// Changing the length of a boost anywhere else leaves these words as they are, so the text has
	/// to be edited by hand to match.
	/// </summary>
	public static string battleBoosts					= "Sélectionner un boost fournira ses effets pour vos 5 prochains raids.";
	/// <summary>
	/// The line ends with a tab after the semicolon. That has no effect on the stored value.
	/// </summary>
	public static string boostsDarkMatter				= "Assurez-vous que vous entrez dans un combat avec assez de matière noire pour ne pas passer à côté de boosts.";	
	public static string activeBoost					= "Boost actif";
	/// <summary>
	/// After the label comes a line break and then the digit 5, both part of the literal. Shown as
	/// is, the string takes two lines: the unlock label first, then the digit alone on the second
	/// line.
	/// </summary>
	public static string getBoost						= "Déverrouiller pour 5 batailles \n5";
	/// <summary>
	/// energyUse and energyGain are a pair that differ only in the leading sign. If one is changed,
	/// the other must be changed the same way or the two labels will no longer match in form.
	/// </summary>
	public static string energyUse						= "-1% d'énergie";
	public static string energyGain						= "+1% d'énergie";
	/// <summary>
	/// Thirteen sentences at indices 0 to 12. Each describes the effect of one boost on a weapon
	/// family or ship class. An entry is linked to its boost only by its position, so the order
	/// must stay as it is.
	/// </summary>
	public static string[] boostEffects					= {"Les armes de base infligent le double de dégâts contre les petites cibles.",
															   "Les armes à projectiles ont deux fois plus de munitions.",
															   "Les armes à bobine infligent le double de dégâts contre les grandes cibles.",
															   "Les lasers et lasers à  lancier obtenir 50% de pénétration de blindage.",
															   "Les torpilles provoquent des dégâts de zone.",
															   "Les rail guns obtiennent 50% de portée supplémentaire.",
															   "Les armes à plasma infligent 50% de dégâts supplémentaires aux cibles non blindées.",
															   "Les armes à Ion infligent le double de dégâts aux boucliers.",
															   "Toutes les petites cartes coûtent 1 point d'énergie de moins à placer.",
															   "Les dégâts de carte ont un effet réduit sur  les chasseurs.",
															   "Réduit les dégâts de carte distribuée aux vaisseaux lourds.",
															   "Donne 50% d'armure supplémentaire aux vaisseaux capitaux.",
															   "Doubles la fréquence de décollage des chasseurs."};
	/// <summary>
	/// A short button label with no separators. It can be shown directly, with nothing added.
	/// </summary>
	public static string startBattle					= "Commencer bataille";
	/// <summary>
	/// The upper-case fields from here to NO_CARDS_FOR_THIS_UPGRADE cover login, connection,
	/// purchase, rarity and station messages. Several of them are fragments, as the notes below
	/// show.
	/// </summary>
	public static string  WEBSITE_AND_FEEDBACK		= "Site Web et commentaires";	
	/// <summary>
	/// Capitalised and ending in a space, so it can open a phrase that a name follows directly. The
	/// lower-case ofThe further down holds the same word for use mid-sentence. The two are separate
	/// fields, so editing one does not change the other.
	/// </summary>
	public static string  OF_THE					= "Du ";
	/// <summary>
	/// Contains the literal token %1 followed by a line break and a second word. If %1 is replaced
	/// with "joueur1", the result is two lines: "Connexion au compte joueur1" and then "Connexion".
	/// Removing the token would leave no place for the account name.
	/// </summary>
	public static string  LOGGING_INTO_ACCOUNT		= "Connexion au compte %1\nConnexion";	
	public static string  BACK						= "Retour";	
	/// <summary>
	/// A full sentence with no separators. It can be shown alone.
	/// </summary>
	public static string  CONNECTION_LOST			= "Désolée, la connexion au serveur a été interrompue.";	
	/// <summary>
	/// The same call to action is also stored as "Continuer" in several arrays below. Each is its
	/// own string, so a change here does not reach those.
	/// </summary>
	public static string  CLICK_TO_CONTINUE			= "Appuyez pour continuer";	
	public static string  FINDING_SERVER			= "Identification du serveur";	
	/// <summary>
	/// SAVE_PASSWORD and SAVE_USERNAME are yes/no questions that end in a spaced question mark.
	/// That spacing follows French typography and is part of the literal.
	/// </summary>
	public static string  SAVE_PASSWORD				= "Enregistrer le mot de passe ?";	
	public static string  SAVE_USERNAME				= "Enregistrer le nom d'utilisateur ?";	
	/// <summary>
	/// Holds the %1 token like LOGGING_INTO_ACCOUNT but has no trailing line break. The four
	/// messages after it each begin with a line break, so any of them appended here lands on its
	/// own line under this one.
	/// </summary>
	public static string  FAILED_TO_LOGIN			= "Echec de la connexion au compte %1 !";	
	/// <summary>
	/// Begins with a line break. For example, FAILED_TO_LOGIN with %1 filled, followed by this
	/// string, gives two lines: the failure line, then "Impossible de se connecter au serveur.".
	/// Shown alone, it starts with an empty first line.
	/// </summary>
	public static string  COULDNT_CONNECT			= "\nImpossible de se connecter au serveur.";	
	/// <summary>
	/// Starts with a line break for the same reason as COULDNT_CONNECT. It reads as a follow-up
	/// line to whatever message comes before it.
	/// </summary>
	public static string  TRY_CONNECT_AGAIN			= "\nImpossible de finaliser la connexion, veuillez réessayer.";	
	/// <summary>
	/// Starts with a line break. Like the neighbouring entries, it is worded as a second line under
	/// a headline message.
	/// </summary>
	public static string  USER_OR_PASS_WRONG 		= "\nNom d'utilisateur ou mot de passe incorrect.";	
	/// <summary>
	/// Starts with a line break and is a follow-up sentence, in the same form as its neighbours.
	/// </summary>
	public static string  USERNAME_EXISTS 			= "\nCe nom d'utilisateur existe déjà.";	
	/// <summary>
	/// Opens with two line breaks rather than one. Appended to another message, it leaves a blank
	/// line between that message and this explanation.
	/// </summary>
	public static string  ISSUE_CONNECTING			= "\n\nIl semble y avoir un problème de connexion  à internet, StarPigs requière une connexion à Internet pour le contenu multijoueur.";	
	/// <summary>
	/// A one-word label with no separators.
	/// </summary>
	public static string  RETRY						= "Réessayer";	
	/// <summary>
	/// A full instruction with no placeholder.
	/// </summary>
	public static string  SELECT_A_TARGET			= "Sélectionner une cible";	
	/// <summary>
	/// A status sentence about communicating with the store service. It has no placeholder and no
	/// separators.
	/// </summary>
	public static string  COMM_WITH_STOREKIT		= "En communication avec le StoreKit";	
	/// <summary>
	/// A complete sentence; the outcome it reports is fixed in the text.
	/// </summary>
	public static string  PURCHASE_CANCELLED		= "Votre achat a été annulé.";	
	/// <summary>
	/// ARMOURED, ELITE, LEGENDARY, ENHANCED and RARE each end with a space so they can go straight
	/// in front of another word. For example, RARE followed by "Corvette" gives "Rare Corvette".
	/// Without the trailing space the two words would run together.
	/// </summary>
	public static string  ARMOURED					= "Blindé ";	
	public static string  ELITE 					= "Elite ";	
	public static string  LEGENDARY					= "Légendaire ";	
	public static string  ENHANCED 					= "Amélioré ";	
	public static string  RARE 						= "Rare ";	
	/// <summary>
	/// Ends with a colon and no trailing space. Whatever follows must bring its own space, or it
	/// will sit right against the colon.
	/// </summary>
	public static string  REACHED_LEVEL				= "Niveau atteint :";	
	/// <summary>
	/// A heading with no separators.
	/// </summary>
	public static string  NEW_UNLOCKS 				= "Nouveaux objets débloqués";	
	/// <summary>
	/// A button label; the same word appears again as its own entry in dataBanksText and introText.
	/// </summary>
	public static string  CONTINUE 					= "Continuer";	
	/// <summary>
	/// A three-letter label with no separators.
	/// </summary>
	public static string  MAX 						= "Max";	
	/// <summary>
	/// MinMerc and MaxMerc are upper-case abbreviations that end in a period. MaxMerc differs from
	/// MAX above in case and punctuation, so the two are not interchangeable.
	/// </summary>
	public static string 	MinMerc					= "MIN.";
	public static string 	MaxMerc					= "MAX.";
	/// <summary>
	/// RETALIATION, HIRE and RANDOM_ALLIANCE are single labels with no separators.
	/// </summary>
	public static string 	RETALIATION				= "Représailles";
	public static string 	HIRE					= "ENGAGER";
	public static string 	RANDOM_ALLIANCE			= "Aléatoire";
	/// <summary>
	/// STATION_HAS_NO_GUNS, UNWANTED_STATION_CARDS and NO_CARDS_FOR_THIS_UPGRADE are complete
	/// sentences. The last two are about feeding cards into the station.
	/// </summary>
	public static string  STATION_HAS_NO_GUNS	= "Votre station de défense n'a actuellement aucune arme !";
	public static string  UNWANTED_STATION_CARDS= "Utilisez les cartes indésirables pour alimenter votre station.";
	public static string  NO_CARDS_FOR_THIS_UPGRADE	= "Vous n'avez aucune carte qui puisse alimenter cette section de la station.";
	
	/// <summary>
	/// Twenty-six station tier names at indices 0 to 25. Index 0 names a station that has not been
	/// built, and the entries after it rise through the tiers in order. A tier number taken as an
	/// index must therefore stay between 0 and 25.
	/// </summary>
	public static string [] stationChassisName		= {"Station non construite", 
													   "Plateforme d'arme prototype",
													   "Plateforme d'arme légère",
													   "Plateforme d'arme",
													   "Plateforme d'arme lourde",
													   "Plateforme d'arme améliorée",
													   "Station de défense basique",
													   "Station de défense lourde",
													   "Station de défense améliorée",
													   "Station de défense améliorée",
													   "Base spaciale basique",
													   "Base spaciale lourde",
													   "Base spaciale améliorée",
													   "Base spaciale avancée",
													   "Plateforme de guerre lourde",
													   "Plateforme de guerre améliorée",
													   "Plateforme de guerre avancée",
													   "Base Galactique légère",
													   "Base Galactique lourde",
													   "Base Galactique améliorée",
													   "Base Galactique avancée",
													   "Super Base Galactique",
													   "Lune de guerre",
													   "Lune de guerre améliorée",
													   "Lune de guerre avancée",
													   "Lune de guerre ultime"
													  };
	/// <summary>
	/// The level number is part of the literal text. If the required level changes elsewhere, this
	/// string does not change with it.
	/// </summary>
	public static string  lev15Req		= "Niveau 15 Requis";	
	
	/// <summary>
	/// Five group names at indices 0 to 4. The jagged array stationGotEffects below has five inner
	/// arrays that follow the same order and themes, so reordering one without the other puts the
	/// wrong effects under each group.
	/// </summary>
	public static string[] stationGroupNames	= {"Tourelles légères",
												   "Tourelles lourdes",
												   "Escorte de chasseurs",
												   "Tourelles à missiles",
												   "Plaque de blindage"
											   };
	/// <summary>
	/// Five inner arrays with six entries each, so every valid index pair runs from [0][0] to
	/// [4][5]. Slot 0 of each inner array is string.Empty, and indices 1 to 5 name what a section
	/// gains as it improves. Reading [g][0] returns empty text rather than throwing an error.
	/// </summary>
	public static string[][] stationGotEffects	= {new string[]{string.Empty,
															    "Tourelles à canon",
															    "Tourelles à bobine",
															    "Tourelles à laser supplémentaires",
															    "Tourelles à rail",
														    	"Tourelles de défense supplémentaires"
																},
												   new string[]{string.Empty,
											   					"Tourelles à canon",
											   					"Tourelles à canon lourd",
											   					"Tourelles à  lanciers supplémentaires",
											   					"Tourelles à rail",
																"Tourelles à Plasma"
																},
												   new string[]{string.Empty,
											   					"Escorte légère",
											   					"Escorte lourde",
											   					"Escorte de bombardier",
											   					"Escorte d'intercepteurs",
																"Rampes de lancement de chasseur"
																},
												   new string[]{string.Empty,
											   					"Batterie de missiles",
											   					"Batterie de missiles lourds",
											   					"Missiles avancés",
											   					"Missiles avancés lourds",
																"Tourelles à proton"
																},
												   new string[]{string.Empty,
											   					"Blindage additionnel",
											   					"Blindage robuste",
											   					"Blindage à énergie",
											   					"Blindage à bouclier",
																"Blindage ultime"
																},
											   };
	/// <summary>
	/// Twenty-one titles at indices 0 to 20. The last holds a line break, so it shows on two lines.
	/// Three entries are upper-case and the rest are mixed case, and that casing is stored as
	/// written.
	/// </summary>
	public static string[] titleText 				= {"Armes",
													   "Améliorations",
													   "TIMER D'AMELIORATION",
													   "PRÊT",
													   "Evasion",
													   "Blindage",
													   "Bouclier",
													   "Rang",
													   "Modules",
													   "Dégats",
													   "Portée",
													   "Ajouter",
													   "Effacer",
													   "Acheter",
													   "Base de données",
													   "Arsenal",
													   "Batailles et Missions",
													   "Alliances",
														"Base",
														"Etendre la flotte",
														"Magasin\nde Guerre"
													  };
	/// <summary>
	/// Forty-three labels at indices 0 to 42, each marked with its index in a trailing comment.
	/// Those comments are the only map from position to text, so after any insertion they must be
	/// renumbered. Entries 0 and 4 hold the same text in separate slots.
	/// </summary>
	public static string[] buttonText 				= {"NOUVEAU PERSONNAGE",  // 0 
													   "SE CONNECTER AVEC",   // 1
													   "COMPTE EXISTANT",	  //  2													   
													   "Nouveau compte",	  //  3
													   "NOUVEAU PERSONNAGE",  //  4
													   "Entrer le nom d'utilisateur", //5
													   "Entrer votre mot de passe StarPigs", // 6
													   "Nom d'utilisateur enregistré",	// 7													   
													   "Mot de passe enregistré",	// 8
													   "Choisir ce personnage",		// 9
													   "Se connecter avec un compte existant", //10
													   "Entrer un nom d'utilisateur",	// 11
													   "Entrer un mot de passe",		// 12
													   "Réentrer le mot de passe",  //13
													   "Jouer",	// 14										  
													   "Veuillez entrer un mot de passe.",  // 15
													   "Enregister un nouveau compte",  // 16
													   "Préc",						// 17
													   "Suiv",						// 18
													   "Choisir un autre personnage",  // 19
													   "Retraite tactique",  // 20
													   "Retour au menu",  // 21
													   "Cibler",				// 22
													   "Commencez l'attaque !",	 // 23
													   "Voler",					// 24
													   "Attaquer !",			// 25
													   "RAID FURTIF",			// 26
													   "LANCER UN DUEL",		// 27
													   "Supprimer les cartes indésirables",		// 28
													   "Annuler la suppression",		// 29
													   "La base de données est pleine. Supprimez les cartes indésirables pour libérer de l'espace.",		// 30
													   "Gagnez des batailles pour des cartes gratuites",		// 31
													   "OBETNIR DES CARTES GRATUITES",		// 32
													   "Revenez demain pour plus de cartes gratuites",		// 33
													   "Chassis de vaisseau",		// 34
													   "Accélérer",		// 35
													   "Evasion",		// 36
													   "Blindage",		// 37
													   "Bouclier",		// 38
													   "Amélioration de chargement",		// 39
													   "Emplacement de module",		// 40
													   "Les améliorations de chassis sont verrouillées jusqu'au niveau 4",		// 41
													   "Arme déverrouillée",		// 42
													  };

	/// <summary>
	/// Sixty-four tutorial lines at indices 0 to 63. Indices 2, 4 and 63 have no index comment, so
	/// count positions from the ones that do. Indices 2 and 5 hold the same sentence in separate
	/// slots. Several entries contain line breaks that split the text into lines on screen.
	/// </summary>
	public static string[] tutorialText				= {"Bienvenue à l'Arsenal, Monsieur !\nJe suis là pour répondre à tous vos besoins en armes.", // 0
													   "J'ai fourni les moyens d'améliorer les armes sur vos vaisseaux",  // 1
													   "Appuyez sur le bouton Améliorer !",
													   "Vous pouvez améliorer et les dégats et la portée des vaisseaux.", // 3
													   "Essayez d'améliorer votre canon principal.",
													   "Appuyez sur le bouton Améliorer !", // 5
													   "Pour plus d'améliorations, il vous faudra attendre que nos systèmes soient de nouveau prêts ou utiliser de la Matière Noire.", // 6													
													   "Arrêtez de lambiner ici et allez à la base de Données !\nJ'ai d'autres vaisseaux pour votre flotte.", // 7
													   "Bon retour, Monsieur !\nJ'aimerais vous montrer comment équiper de nouvelles armes sur les vaisseaux.", // 8
													   "Choisissez la nouvelle Corvette Cormorant à droite de l'écran.", // 9
													   "Quittez l'écran Améliorer en appuyant sur le bouton Chassis de vaisseau.", // 10
													   "Quittez l'écran Armes en appuyant sur le bouton Chassis de vaisseau.", // 11
													   "Vous pouvez appuyer sur le bouton Armes pour voir ce qui est disponible pour le vaisseau sélectionné.", // 12
													   "Ici, vous pouvez  déverrouiller de nouvelles armes et les ajouter à votre vaisseau.", // 13
													   "Des armes différentes peuvent s'avérer utiles dans des situations différentes.\nLa tourelle de défense peut descendre les missiles alors que le canon de base inflige plus de dommages.", //14
													   "Bienvenue à la bataille, Capitaine !", //15
													   "Vous rappelez-vous de votre entrainement au combat ?", // 16
													   "Non ! Et bien, ça ne sera pas un problème. Je vais charger un ESPACE-HEX pour vous.", // 17
													   "Voici l'ESPACE-HEX, vous pouvez voir vos destroyers sur la gauche.\nOn peut aussi voir les éclaireurs Snail.", // 18
													   "Vous pouvez commander vos vaisseaux en cliquant simplement sur eux puis en choisissant une destination.", // 19
													   "Votre destroyer est à présent à côté de l'éclaireur Snail. Choisissez-le comme cible.", // 20
													   "Parfait !\nMaintenant sélectionnez votre destroyer comme attaquant.", // 21
													   "Vous êtes prêt à engager l'ennemi !\nPressez le gros bouton pour attaquer.", // 22
													   "Maintenant qu'un des Snails a été vaporisé, déplacez votre destroyer vers les deux autres.", // 23
													   "En utilisant l'ESPACE-HEX, vous pouvez accélerer le combat en attaquant plusieurs ennemis à la fois.", // 24
													   "Essayez de sélectionner les deux éclaireurs Snails restants.", // 25
													   "Maintenant sélectionnez votre destroyer comme attaquant à nouveau.", // 26
													   "Tout ce qu'il reste à faire, c'est d'attaquer !", // 27
													   "Bien joué, avec ces Snails hors de notre route, nous sommes plus près pour rejoindre la guerre !", // 28
													   "Les Snails nous surpassent en force cette fois. Vous devez regrouper vos forces.", // 29
													   "Sélectionnez des vaisseaux de votre flotte et placez-les dans l'ESPACE-HEX,", // 30
													   "Soyez prudent, utilisez vos chasseurs pour faire du repérage.", // 31
													   "Il y a beaucoup plus de Snails sur le chemin, essayez de les repousser le plus vite possible.", // 32
													   "Sélectionner un escadron de vaisseaux.", // 33
													   "Choisissez un espace vide comme destination !", // 34
													   "Choisissez un secteur à capturer !", // 35
													   "Bon boulot, Capitaine !\nMais vous aurez besoin d'une force de frappe plus grande.", // 36
													   "Avant de continuer à nettoyer la zone des Snails, rendez-vous à  la Base de Données.", // 37
													   "Utilisez la Base de Données pour renforcer votre flotte de bataille.\nRendez-vous y maintenant.", // 38
													   "Nos chercheurs ont developpé de nouvelles technologies.\nRendez-vous à l'arsenal pour y jeter un oeil.", // 39
													   "Vous vous êtes suffisamment bien débrouillés pour gagner de nouveaux vaisseaux pour votre flotte.\nRendez-vous à  la base de Données pour les recevoir.", // 40
													   "Vos efforts vous ont ouvert le chemin de la guerre ! Mais avant cela, les chercheurs ont besoin de vous voir.\nRendez-vous à l'arsenal.", // 41
													   "Vous vous débrouillez très bien dans les batailles mais nos ressources limitées ne dureront pas éternellement.", // 42
													   "Chaque vaisseau que vous envoyez à la bataille est piloté par de braves Pigs qui risqueront tout pour vous.", // 43
													   "Vu que tous les commandants de notre flotte ont besoin de pilotes, nous avons décidé de partager les recrues en fonction de votre talent en tant que chef.", // 44
													   "Vous pouvez voir une barre tout en bas à gauche de votre écran.", // 45
													   "Cette barre indique combien de pilotes vous avez et de combien vous en avez besoin.", // 46
													   "Si vous n'avez pas assez de pilotes, voici ce qui se passera...", // 47
													   "Pour réquisitionner plus de pilotes et d'autres ressources tandis que notre technologie se développe; rendez-vous à l'écran Base.", // 48
													   "Accès à la guerre en PvP verrouillée.\nBattez les Snailq restants autour de Porkulon 2B pour y avoir accès !", // 49
													   "Ici nous serons en mesure de défier d'autres flottes en combat et d'aller sur des missions spéciales.", // 50
													   "Bien sûr, avec les Snails autour de Porkulon 2B, la route pour la guerre nous est fermée.", // 51
													   "Donc allez-y et prenez votre flotte pour écraser les Snails !\nLa guerre a besoin de vous !", // 52													
													   "Ca y est ! Les Snails ont été suffisamment repoussés de Porkulon 2B pour que vous rejoingnez la guerre proprement dite !", // 53													   
													   "Vous pouvez soit continuer de combattre les Snails, soit vous lancer dans la guerre !", // 54
													   "Ces Snail se regroupent après l'attaque initiale.\nUn seul destroyer n'y suffira pas.", // 55
													   "Je vous ai fourni d'autres vaisseaux à utiliser.\nSélectionnez simplement ces nouveaux vaisseaux pour les ajouter à votre flotte.", // 56
													   "Super, vous êtes maintenant parés pour continuer à détruire les Snails.\nRendez-vous sur la page MISSIONS pour continuer.", //57
													   "Votre prochaine mission va vous emmener dans une ceinture d'astéroïdes, vous devez ajouter ces nouveaux chasseurs à votre flotte.", //58
													   "Votre flotte est prête pour la bataille.\nRendez-vous sur la page MISSIONS pour continuer.", //59
													   "Chaque jour, vous pouvez gagner plus de vaisseaux pour votre flotte en remportant des duels.", //60
													   "Trois victoires débloqueront ces vaisseaux.\nRecevez vos cartes gratuites immédiatement.", //61
													   "Vous pouvez aussi utiliser de la Matière Noire pour avoir plus de cartes.", //62
													   "Remporter un défi supplémentaire nous permettra d'entrer dans la guerre.\nLorsque vous serez prêt, rendez-vous sur la page MISSIONS."
														};	

	/// <summary>
	/// Six slots, with index 0 set to string.Empty. That keeps indices 1 to 5 aligned with entries
	/// 1 to 5 of resourceNames. Each filled entry is a set of label lines joined by line breaks,
	/// ending with a short free sentence.
	/// </summary>
	public static string[] resDescriptions			= {string.Empty,
													   "Couleur : Jaune\nRareté : Commune\nToxicité : Aucune\nSource : Cratères de lave\nUtilisée pour les lasers et les vaisseaux avancés.",
													   "Couleur : Rouge\nRareté : Peu commune\nToxicité : Aucune\nFait intéressant : Aucun\nFait des alliages super résistants pour les vaisseaux les plus gros.",
													   "Couleur : Vert\nRareté : Rare\nToxicité : Elevée\nAutre emploi : Peinture pour Zombie\nAdapté pour les armes nucléaires.",
													   "Couleur : Argent\nRareté : Haute\nUn matériau étonnamment résistant requis pour les vaisseaux avancés.",
													   "Couleur : Bleu\nRareté : Légendaire\nEmplois : Tout ce qui est vraiment puissant.",
													  };
													   
	/// <summary>
	/// Forty-six entries at indices 0 to 45, marked by trailing index comments. Nine slots are
	/// empty: 0, 1, 9, 10, 12, 17, 26, 31 and 33. Those keep later entries at fixed positions, so
	/// none can be removed without shifting everything after it. Entries 2 to 35 follow a stat-line
	/// format, while 36 to 45 are single sentences.
	/// </summary>
	public static string[] wepDescriptions			= {string.Empty,  // 0
													   string.Empty,  // 1
													   "Dommage : Faible\nPortée : Courte\nCadence de tir : Elevée\nEnveloppe : Tout en métal\nUne arme simple pour les premiers vaisseaux.", // 2
													   "Dommage : Faible\nPortée : Courte\nCadence de tir : Elevée\nEnveloppe : Tout en métal\nGénial pour descendre les chasseurs.", // 3
													   "Dommage : Moyen\nPortée : Courte\nCadence de tir : Très élevée\nTubes : 6\nDéchire facilement les petits vaisseaux.", // 4
													   "Dommage : Faible\nPortée : Extrême\nTirs : 1\nNuisance : Forte\nNe peut être stoppé que par une tourelle de défense.", // 5
													   "Dommage : Faible\nPortée : Extrême\nTirs : 4\nNuisance : Extrême\nInstallez-les sur vos corvettes.", // 6
													   "Dommage : Moyen\nPortée : Extrême\nTirs : 10\nTue : Bombardiers\nTransforme les croiseurs en plateformes de missiles.", // 7
													   "Dommage : Moyen\nPortée :Moyenne\nCadence de tir : Faible\nTubes : 1, très gros\nDétruit les petits vaisseaux en un seul tir.", // 8
													   string.Empty,  // 9
													   string.Empty,  // 10
													   "Dommage : Moyen\nPortée : Moyenne\nCadence de tir : Moyenne\nChamp magnétique : Violet\nAméliorations avancées au dessus de notre vieille tech.", // 11
													   string.Empty,  // 12
													   "Dommage : Moyen\nPortée : Longue\nCadence de tir:  Faible\nObstacle majeur : les boucliers\nDescend les cibles de loin.", // 13
													   "Dommage : Elevé\nPortée : Bout portant\nTirs : 1\nFournit : Remboursement\nDonne aux chasseurs une puissance supplémentaire.", // 14
													   "Dommage : Elevé\nPortée : Extrême\nTirs : 10\nDonne un soutien à longue portée supplémentaire contre les nuées de chasseurs.", // 15
													   "Dommage : Moyen\nPortée : Extrême\nTirs 4\nPrincipal utilisateur : Griefer\nMaintenant plus robuste et agaçant.", // 16
													   string.Empty,  // 17
													   "Dommage : Elevé\nPortée : Longue\nCadence de tir : Constante\nPénétration : Forte\nUse les boucliers ennemis.", // 18
													   "Dommage : Elevé\nPortée : Longue\nCadence de tir : Constante\nTire sur : Tout\nPas de rotation requise.", // 19
													   "Dommage : Elevée\nPortée : Longue\nCadence de tir : Constante\nGénial : Oui\nMaintenant nous pouvons abattre les vaisseaux lourds de loin.", // 20
													   "Dommage : Extrême\nPortée : Elevée\nTirs : 1\nGénial : Oui\nElimine facilement les destroyers.", // 21													   
											 		   "Dommage : Extrême\nPortée : Elevée\nTirs : 2\nPour quand vous avez vraiment besoin de descendre ce vaisseau mère.", // 22
													   "Dommage : Elevé\nPortée : Courte\nCadence de tir : Faible\nTraînée : Hélice\nRend les detroyers sont dangereux à nouveau.", // 23
													   "Dommage : Elevé\nPortée : Courte\nCadence de tir : Faible\nTraînée : Hélice\nAvec un arc de tir de 180°.", // 24
													   "Dommage : Elevé\nPortée : Moyenne\nCadence de tir : Bonne\nCible: Lente et grande\nPuissant canon anti vaisseau mère.", // 25
													   string.Empty,  // 26
													   "Dommage : Elevé\nPortée : Courte\nCadence de tir : Moyenne\nMiniaturisé pour s'adapter sur les chasseurs !", // 27
													   "Dommage : Extrême\nPortée : Moyenne\nCadence de tir : Faible\nEnergie : Vert pure\nPeut-être plus puissant qu'une torpille.", // 28
													   "Dommage : Extrême\nPortée : Moyenne\nCadence de tir : Faible\nTout vaisseau lourd à proximité mourra promptement. A moins que les boucliers entrent en jeu.", // 29
													   "Dommage : Lourd\nPortée  Longue\nExplosion : Large\nBoucliers : Tomberont\nLa mort sur un bâton.", // 30
													   string.Empty,  // 31
													   "Dommage : Elevé\nPortée : Moyenne\nEtincelle : Beaucoup\nLa tourelle ultime pour éliminer les petits vaisseaux.", // 32
													   string.Empty,  // 33
													   "Dommage : Dément\nPortée : Longue\nTirs : 4\nMaintenant au moins 4 choses mourront d''ne mort atomique.", // 34
													   "Dommage : Dément\nPortée : Longue\nTirs : 1\nQuelqu'un veut une mort par explosion à domicile ?",  // 35
													   
													   "Donne un énorme boost au bouclier de votre vaisseau. Fournit une défense très utile contre les lasers.",  // 36
													   "Laissez vos vaisseaux poursuivre leurs cibles avec des moteurs supplémentaires.",  // 37
													   "Augmente la portée de toutes vos armes.",  // 38
													   "Fait que les missiles et torpilles en approche ratent leur cible la plupart du temps.",  // 39
													   "Augmente le blindage brute d'un vaisseau.",  // 40
													   "Boost considérablement les boucliers contre les armes énergétiques.",  // 41
													   "Les chasseurs ne perdront pas de santé après une bataille en incluant ce vaisseau.",  // 42
													   "Rend tous les vaisseaux supplémentaires moins couteux quand ce vaisseau est en jeu.",  // 43
													   "Répare les dommages après chaque combat.",  // 44
													   "Augmente la puissance de frappe de tous les vaisseaux dans la bataille." // 45
													  };

	/// <summary>
	/// Sixteen descriptions at indices 0 to 15, with no empty slots. Each is a set of label lines
	/// ending in a free sentence. Not every entry has the same labels: some leave out armour or
	/// weapons, so the number of lines varies from entry to entry.
	/// </summary>
	public static string[] chaDescriptions			= {"Blindage : Faible\nArmes : Canons simples\nMobilité : Bonne\nSimplicité : Totale\nLa bête de somme basique de votre flotte.",
													   "Blindage : Moyen\nArmes : Canons simples\nMobilité : Bonne\nPlan : Attaque\nSuffisamment robuste pour résister aux canons.",
													   "Blindage : Faible\nArmes : Tourelles\nMobilité : Bonne\nRégime : Chasseur\nUn vaisseau de défense efficace contre les chasseurs.",
													   "Blindage : Moyen\nArmes : Tourelles\nMobilité : Bonne\nUtilisations : Customisable\nUn très bon petit vaisseau polyvalent.",
													   "Blindage : Aucun\nArmes : A peine\nMobilité : Incroyable\nVitesse : Incomparable\nInnonder les grandes cibles avec ceux-ci.",
													   "Evasion : Bonne\nMobilité : Bonne\nGénial : Très\nSuffisamment habile pour esquiver les tirs en approche.",
													   "Evasion : Démente\nMobilité : Excellente\nAussi évasif qu'un chasseur mais équipé d'armes.",
													   "Blindage : Moyen\nArmes : Canons lourds\nMobilité : Moyenne\nDesign : Brique\nVulnérable aux chasseurs.",
													   "Blindage : Moyen\nArmes : Tourelles\nMobilité : Moyenne\nCraint : Rien\nUn très bon vaisseau polyvalent.",
													   "Blindage : Elevé\nArmes : Canons lourds\nMobilité : Faible\nVaisseaux lourd et robuste, parfait pour attaquer des plus gros vaisseaux.",
													   "Armes : Grosse bombe\nMobilité : Ok\nVision : En tunnel\nL'arme ultime anti croiseur.",
													   "Armes : Bombes\nMobilité : OK\nDéfenses : Tourelles\nAvec une charge utile plus grande, ce vaisseau est craint.",
													   "Blindage : Elevé\nArmes : Tourelles lourdes\nMobilité : Faible\nTaille: Massive\nConnu pour défaire un grande flotte à lui seul.",
													   "Blindage : Dément\nArmes : Toutes\nConnu pour défaire toute une flotte de croiseurs !",
													   "Blindage : Moyen\nArmes : Chasseurs\nRole : Soutien\nGardez ces vaisseaux en arrière-garde.",
													   "Blindage : Elevé\nArmes : Intercepteurs\nLe vaisseau le plus dangereux qui soit."
													  };													  
	/// <summary>
	/// Seventeen entries at indices 0 to 16. Indices 0 to 10 begin with a plus sign and 11 with a
	/// minus sign. Indices 12 to 16 carry the literal token %1, and index 14 also carries %2. Those
	/// tokens stay in the text until something replaces them.
	/// </summary>
	public static string[] boosts					= {"+ Descend les missiles", 
													   "+ Défense contre les armes énergétiques",
													   "+ Vitesse et manoeuvrabilité",
													   "+ Portée des armes amélioréeée",
													   "+ Esquive de missiles",
													   "+ Niveau de blindage",
													   "+ Défense contre les armes à plasma",
													   "+ Remplacement de chasseurs post-combat",
													   "+ Déploiement de flotte moins chère",
													   "+ Réduction des dommages",
													   "+ Boost de flotte de combat",
													   "- Subira des dommages en étant à cours de munitions",
													   "%1 Max DPS",
													   "%1 Armour",
													   "%1 Armour, %2 Shield",
													   "%1 Total Missile Damage",
													   "%1 Max Damage from first salvo"
													  };
	
	/// <summary>
	/// Eleven entries. Index 2 ends with a space so an account name can follow directly; for
	/// example, adding "joueur1" gives "Connecté en tant que joueur1". Indices 6, 7 and 8 describe
	/// three states of saved account details, going from none saved to both saved.
	/// </summary>
	public static string[] options					= {"Options du jeu",
													   "Son de l'application",
													   "Connecté en tant que ",
													   "DECONNEXION",
													   "Stockage de compte",
													   "Authentifié Facebook.",
													   "Nom d'utilisateur non enregistré.",
													   "Nom d'utilisateur enregistré.\nMot de passe non enregistré.",
													   "Nom d'utilisateur enregistré.\nMot de passe enregistré.",
													   "Vous pouvez changer le statut des informations de compte sur l'écran de connexion.",
													   "Quitter"
													  };
	/// <summary>
	/// Fifteen entries, many of them fragments. Indices 1 and 2 are padded with a space on both
	/// sides, and indices 3 and 4 begin with a space. For example, a name, then index 1, then index
	/// 3 gives "&lt;name&gt; a besoin  de plus de crédits.", with two spaces where the padding of
	/// both fragments meets.
	/// </summary>
	public static string[] shopWords				= {"Choisissez ce que vous désirez",
													   " a besoin ",
													   " a besoin ",
													   " de plus de crédits.",
													   " de plus de Matière Sombre.",
													   "Chargement des produits disponible.",
													   "Echange",
													   "Taux d'échange",
													   "Quitter",
													   "MATIERE NOIRE GRATUITE",
													   "Boosts",
													   "Echanger maintenant",
													   "Magasin",
													   "Retour",
													   "Acheté"
													  };
	/// <summary>
	/// Six names at indices 0 to 5, with index 0 for pilots. resourceDescriptions further down also
	/// has six entries, and its index 0 also describes pilots. So both arrays share the same
	/// positions.
	/// </summary>
	public static string[] resourceNames			= {"Pilotes",
													   "Glocus",
													   "Duranite",
													   "Madioactus",
													   "Superlite",
													   "Purite"
													  };
	
	public static bool isEnglish					= true;
	/// <summary>
	/// getStarterPack and offerExpires are single sentences. The level in offerExpires is part of
	/// the literal text and does not follow any setting.
	/// </summary>
	public static string getStarterPack				= "Obtenez votre pack de départ !";
	public static string offerExpires				= "L'offre expire au niveau 10 !";
	/// <summary>
	/// Thirteen entries. Index 7 ends with "Niveau " and a trailing space so a level number can
	/// follow. Index 8 begins with a line break and ends with a space. So index 7, then "12", then
	/// index 8, then a rate gives the level and the war rate on separate lines.
	/// </summary>
	public static string[] gameProgress 			= {"Pourcentage de déverrouillage",
													   "Armes",
													   "Vaisseaux",
													   "Améliorations",
													   "Pourcentage de Base de Données",
													   "Cartes de vaisseaux",
													   "Base de Données",
													   "Ma progression :\n\nNiveau ",
													   "\nTaux de guerre ",
													   "Offre limitée – Gagnez le double de Matière Noire pour tout achat !",
													   "Obtenez des crédits et de l'xp supplémentaires chaque jour !",
													   "Obtenez des crédits supplémentaires chaque jour !",
													   "Obtenez de l'xp gratuite chaque jour !"
													  };
	/// <summary>
	/// Six fragments. Index 1 has no trailing space, while indices 2 and 4 begin with one. Building
	/// the line therefore needs its own separator before the number: index 1, then " 250", then
	/// index 2 gives "Je suis parvenu à collecter 250 crédits".
	/// </summary>
	public static string[] welcomeText				= {"Bon retour !",
													   "Je suis parvenu à collecter",
													   " crédits",
													   "durant votre absence. Revenez chaque jour pour plus de crédits !",
													   " des crédits sont dus à votre excellente performance dans la guerre !",
													   "Merci !"
													  };
	/// <summary>
	/// Thirteen entries. Indices 6 to 11 end with a colon and a space so a value can follow
	/// directly; for example, index 8 followed by "120" gives "XP GAGNÉE : 120". Indices 0, 1 and 5
	/// are upper-case headlines, and index 4 is a full advice sentence.
	/// </summary>
	public static string[] battleOutcomes			= {"VOUS AVEZ VAINCU",
													   "VOUS AVEZ PERDU CONTRE",
													   "VOTRE FLOTTE A ETE VICTORIEUSE",
													   "MISSION ECHOUEE",
													   "Essayez une autre configuration de flotte pour réussir la mission.",
													   "VOTRE FLOTTE A ETE ANEANTIE",
													   "PAIEMENT DE LA MISSION : ",
													   "ARGENT VOLÉ : ",
													   "XP GAGNÉE : ",
													   "Meilleure arme : ",
													   "Meilleur chassis : ",
													   "Dommage : ",
													   "D'autres missions sont disponibles !"
													  };
	/// <summary>
	/// Four messages, with no separators. Indices 2 and 3 both report an outdated version but give
	/// different remedies: one points to the app store and the other to the browser cache.
	/// </summary>
	public static string[] connectIssues			= {"Ne peut communiquer avec les serveurs !",
													   "Connexion au serveur perdue !",
													   "La version n'est plus à jour, veuillez la mettre à jour dans l'app store !",
													   "La version n'est plus à jour, veuillez rafraîchir le cache de votre navigateur."
													  };
	/// <summary>
	/// The level number is literal text here too, matching the wording of offerExpires but stored
	/// separately from it.
	/// </summary>
	public static string doubleDarkMatter			= "Matière Noire doublée à chaque achat avant le niveau 10 !";
	/// <summary>
	/// Two entries: a short label and a longer full-restock label. Neither has separators.
	/// </summary>
	public static string[] restock					= {"Réapprovisionnement",
													   "Réapprovisionnement complet"
													  };
	/// <summary>
	/// Twenty entries. Index 0 begins with a space to follow a value. Indices 3 to 13 are fixed
	/// durations. Index 14 and index 18 carry XXX, while index 16 carries XXXX. Replacing only
	/// three X characters inside index 16 would leave one X behind, so each token has to be matched
	/// as it is.
	/// </summary>
	public static string[] timeStrings 				= {" Temps de recharge",
													   " au maximum",
													   "Besoin de plus de ressources",
													   "~8 heures",
													   "moins de 5 mins",
													   "10 minutes",
													   "30 minutes",
													   "1 heure",
													   "2 heures",
													   "3 heures",
													   "4 heures",
													   "5 heures",
													   "6 heures",
													   "7 heures",
													   "il y a XXX jours.",
													   "hier.",
													   "il y a XXXX heures.",
													   "il y a 1 heure.",
													   "il y a XXX minutes.",
													   "À l'instant"
													  };
	/// <summary>
	/// Thirty fragments for event messages. Entries that begin with a space follow a player name,
	/// and entries that end with a space are followed by a name or an amount. For example, a name,
	/// then index 0, then "300" gives "&lt;name&gt; a fait un raid sur votre système et a volé
	/// 300". Indices 7 and 17 hold the same text.
	/// </summary>
	public static string[] newsText					= {" a fait un raid sur votre système et a volé ",
													   "Vous avez subi un siège et avez perdu ",
													   " vous a défait en duel et a gagné ",
													   "Vous avez été défié et avez perdu ",
													   " s'est lâchement enfui en faisant un raid sur votre système.",
													   "Vous vous êtes défendu contre un raid.",
													   "Vous avez fait un raid sur ",
													   " et avez volé ",
													   "Vous avez fait un raid sur un autre joueur et volé ",
													   "Vous avez défié ",
													   " et avez gagné ",
													   "Vous avez remporté un duel et gagné ",
													   "Vous avez échoué votre attaque sur ",
													   "Vous avez échoué votre attaque.",
													   "Vous avez abandonné votre ataque sur ",
													   "Vous avez fait retraite lors d'un raid.",
													   "Vous avez été engagé par ",
													   " et avez gagné ",
													   "Vous avez été engagé et avez gagné ",
													   "Vous avez été mis en déroute par ",
													   "Vous avez été mis en déroute.",
													   "Vous avez engagé ",
													   " pour ",
													   " Vous avez été engagé et avez gagné ",
													   "Vous avez mis en déroute ",
													   " récupérant ",
													   "Vous avez renvoyé un mercenaire et avez gagné ",
													   "Votre mercenaire ",
													   " a été débauché vous faisant gagner ",
													   "Votre mercenaire a été débauché vous fournissant "
													  };
	/// <summary>
	/// Ten entries. Indices 0 to 4 are names and indices 5 to 9 are the matching descriptions, so
	/// the name at index i pairs with the description at i + 5. Moving one without the other breaks
	/// that pairing.
	/// </summary>
	public static string[] purchaseNames			= {"Boost de crédits quotidien",
													   "Gain d'XP quotidien",
													   "Boost d'amélioration d'équipement",
													   "Pas de pubs",
													   "VIP",
													   "Double les crédits reçus chaque jour.",
													   "Donne un bonus d'XP tous les jours.",
													   "Diminue de moitié le temps d'attente des améliorations.",
													   "Retire toutes les pubs de l'app.",
													   "Les ressources ne sont plus utilisées et tous les autres bonus ci-dessus !"
													  };
	/// <summary>
	/// Eighteen entries. Index 0 is a two-line header and index 1 a button label. From index 2 on,
	/// even positions hold the longer lines of dialogue and odd positions hold the short reply that
	/// comes after each one. Some entries contain line breaks.
	/// </summary>
	public static string[] introText				= {"LE VAISSEAU STAR : Côté ensoleillé au dessus \nCROISEUR DE CLASS ALBATROSS",
													   "Continuer",
													   "Bienvenue à votre première affectation, Commandant !",
													   "Bienvenue",
													   "Nous avons une petite infestation de Snails autour de Porkulon 2B.",
													   "Pas Porkulon 2B !",
													   "Si, Porkulon 2B.\nNous ne pouvons pas continuer la glorieuse guerre galactique avec ces Snails à notre porte.",
													   "C'est terrible",
													   "Cet éclaireur Snail a été repéré récemment près de Porkulon 2B.\nMais les Snails ne voyagent jamais seuls.",
													   "En effet monsieur",
													   "Les projections de nos informaticiens estiment qu'exactement 71 vaisseaux Snails  seron là.",
													   "Ça parait exact",
													   "Prenez un destroyer et rejoignez le Capitaine Twilly dans l'ESPACE-HEX.",
													   "Ils ont l'air puissants",
													   "Vous devez nettoyer la zone des Snails et réouvrir notre route pour la zone de guerre.",
													   "Bien sûr, monsieur",
													   "Réussissez cette affectation et je verrai pour vous obtenir votre propre flotte pour la guerre !",
													   "A la bataille !"
													  };
	/// <summary>
	/// Five tutorial sentences in a fixed order, with no separators or placeholders.
	/// </summary>
	public static string[] resourceTutorial 		= {"Ici, vous verrez les descriptions de toutes les ressources qui vous sont disponibles.",
													   "Les ressources peuvent être améliorées et augmentées en quantité en appuyant calmement sur le bouton Améliorer !",
													   "Pourquoi ne pas essayer dès maintenant ?",
													   "Les améliorations suivantes requierront plus de crédits.",
													   "Les ressources se rechargeront avec le temps mais vous pouvez toujours accélérer cela en utilisant de la Matière Noire."
													  };
	/// <summary>
	/// Two fragments. Index 0 begins and ends with a space, so it sits between a name and a
	/// following value. Index 1 ends with a line break, so anything appended to it starts on a new
	/// line.
	/// </summary>
	public static string[] retaliateString 			= {" vous ont attaqué. Faites un raid sur eux en retour pour les piller ",
													   "Ripostez !\n"
													  };
	/// <summary>
	/// Six labels. Index 1 begins with a space so it can follow an amount directly; for example,
	/// "500" followed by index 1 gives "500 Crédits par jour".
	/// </summary>
	public static string[] playerStats				= {"Nom",
													   " Crédits par jour",
													   "Niveau",
													   "Honneur de bataille",
													   "Points de guerre",
													   "Valeur d'embauche"
													  };
	/// <summary>
	/// Six long descriptions at the same positions as resourceNames, with index 0 about pilots.
	/// They have no separators or placeholders.
	/// </summary>
	public static string[] resourceDescriptions		= {"L'espérance de vie moyenne d'un pilote est très courte. Très courte. Heureusement nous avons d'innombrables nouvelles recrues qui arrivent à tout moment de notre monde.",
													   "Ces cristaux incandescents sont magnétiques, conducteurs, jaunes et brillants. Tous les facteurs nécessaires à la construction d'armes qui ont l'air cool à installer sur nos vaisseaux.",
													   "Initialement, c'est une pierre rouge friable, ajoutez-y simplement un peu d'acier, de fibres de carbon et d'amour pour en faire un matériau très résistant pour de plus gros vaisseaux et canons.",
													   "Lorsque les scientifiques ont trouvé pour la première fois ce minéral vert incandescent, ils savaient qu'il aurait l'air cool en boite de nuit. Il fonctionne aussi dans les bombes nucléaires.",
													   "Le nom suffit à lui seul, ce matériau fonctionne à la perfection pour la construction de vaisseaux compacts qui voleront rapidement au travers des combats et des astéroïdes avec seulement des fissures mineures.",
													   "Si le Glocus et le Madioactus avaient un enfant ensemble et l'avaient peint en bleu scintillant, alors ça serait ça. Utile en toute occasion, juste un peu difficile à trouver."
													  };
	/// <summary>
	/// Twelve entries. Indices 3, 4, 5 and 6 end with "dans " and a trailing space, so a time can
	/// follow directly. Indices 3 and 4 contain a line break, so the time shows on the second line.
	/// Indices 8 and 9 differ only in case.
	/// </summary>
	public static string[] fleetResources			= {"Ressources requises pour ravitailler la flotte !",
													   "Amélioration requise pour ravitailler la flotte !",
													   "La flotte utilise trop de ressources pour qu'on puisse la ravitailler !",
													   "Améliorez ou réapprovisionnez pour ravitailler la flotte !\nRessources prêtes dans ",
													   "Réapprovisionnez pour ravitailler la flotte !\nRessources prêtes dans ",
													   "Améliorez la capacité de stockage de vos provisions !\nRessources pleines dans ",
													   "Ressources pleines dans ",
													   "Améliorez la capacité de stockage de vos provisions !",
													   "Améliorer",
													   "AMELIORER",
													   "Remplir",
													   "Réapprovisionner "
													  };
	/// <summary>
	/// An upper-case heading with no separators.
	/// </summary>
	public static string yourWarFleet				= "VOTRE FLOTTE DE GUERRE";
	/// <summary>
	/// Three fragments. Index 1 begins with a line break and ends with a space, and index 2 begins
	/// with a space. So index 0, then index 1, then "12", then index 2 gives "Taille de la flotte"
	/// on one line and "Niveau 12 requis" on the next.
	/// </summary>
	public static string[] fleetSize				= {"Taille de la flotte",
													   "\nNiveau ",
													   " requis"
													  };
	/// <summary>
	/// Four upper-case titles. Index 3 begins with a space that is stored in the literal, so it
	/// shows as leading blank space unless it is trimmed.
	/// </summary>
	public static string[] homeTitles				= {"RESSOURCES",
													   "MERCOS",
													   "CLASSEMENT",
													   " SOCIAL"
													  };
	/// <summary>
	/// Fifteen entries. Indices 4 and 5 begin with a space and index 6 is a bare "s", so an amount
	/// can be joined straight onto any of them; "3" followed by index 4 gives "3 heures". Indices
	/// 10 and 14 are long help texts with blank lines inside them.
	/// </summary>
	public static string[] mercText					= {"Engagé pour",
													   "Coût de prép",
													   "En préparation : ",
													   "Prêt !",
													   " heures",
													   " minutes",
													   "s",
													   "FEU",
													   "PREP MAINTENANT",
													   "Préparation",
													   "Déverrouillez les mercenaires au niveau 8 !\n\nLes mercenaires sont des vaisseaux engagés parmi les autres joueurs qui peuvent participer à vos batailles pour augmenter plus encore la puissance de votre flotte de guerre.",
													   "Trouver de nouveaux mercenaires",
													   "Engager",
													   "Coût d'engagement",
													   "-Vous pouvez engager des mercenaires pour vous aider dans les défis sans utiliser de ressources supplémentaires.\n\n-Vos mercenaires ne peuvent pas vous attaquer.\n\n-Si un autre joueur ré-engage votre mercenaire, vous vous ferez un petit profit.\n\n-Les mercenaires ne peuvent être utilisés qu'une fois toutes les 24 heures à moins que vous ne payez un bonus."
													  };

	/// <summary>
	/// Twenty-nine entries. Indices 12 to 21 come in label and description pairs. Each label ends
	/// with a line break, so whatever follows it starts a new line. Indices 6 and 7 wrap a card
	/// name: index 6, then a name, then index 7. Index 24 ends with a line break and a digit that
	/// are part of the literal.
	/// </summary>
	public static string[] dataBanksText			= {"BASE DE DONNEES",
													   "Merci de jouer à Star Pigs.\nVoudriez-vous nous aider en faisant la critique de cette application ? Ceci nous aidera à fournir de nouvelles mises à jour à l'avenir.",
													   "Evaluer maintenant !",
													   "Une autre fois",
													   "Ne pas me le redemander",
													   "Sélectionner une carte à améliorer !",
													   "Améliorer votre ",
													   " carte maintenant !",
													   "Étendre la Base de données",
													   "Espace de la base de données",
													   "Supprimer des cartes",
													   "Améliorer la carte !",
													   "Obtenir d'autres cartes\n",
													   "Pack débutant exclusif",
													   "Obtenir d'autres cartes\n",
													   "Cinq autres cartes",
													   "Obtenir des cartes de niveau 20+\n",
													   "Cinq cartes de niveau 20+",
													   "Obtenir des cartes de niveau 30+\n",
													   "Cinq cartes de niveau 30+",
													   "Obtenir des cartes de niveau 40+\n",
													   "Cinq cartes de niveau 40+",
													   "Vous avez reçu de nouvelles cartes !",
													   "Carte bonus rare disponible également !",
													   "Obtenir le bonus\n1",
													   "Carte bonus",
													   "Ignorer le Bonus",
													   "Continuer",
													   "Espace utilisé : "
													  };
	/// <summary>
	/// Thirty-two entries, many of them prefixes ending in a colon or a space that a value
	/// completes. Indices 18 and 19 wrap a player name: index 18, then a name, then index 19 gives
	/// "Désolée &lt;name&gt; n'est pas disponible pour combattre pour le moment.". Indices 4 and 26
	/// hold the same text.
	/// </summary>
	public static string[] battleCore				= {"Cibles de guerre",
													   "Mon classement : ",
													   "Niveau ",
													   "Points ",
													   "XP : ",
													   "Pas d'argent !",
													   "En combat !",
													   "Voler : ",
													   "Batailles actives",
													   "Ressources requises pour la bataille !",
													   "Tour numéros ",
													   "Activité :",
													   "BATAILLE !",
													   "EFFACER",
													   "VUE",
													   "Victorieux",
													   "Vaincu",
													   "Choisir un adversaire",
													   "Désolée ",
													   " n'est pas disponible pour combattre pour le moment.",
													   "Entrer un nom ici",
													   "Chargement des données...",
													   "Obtenir des emplacements de bataille !",
													   "Obtenir maintenant !",
													   "Emplacement de bataille",
													   "Peut gagner : ",
													   "XP : ",
													   "Carte unique : Légendaire ",
													   "Entrer dans la mission",
													   "Revoir la mission",
													   "Gagné : ",
													   "Perdu : "
													  };
	/// <summary>
	/// Twenty-eight entries. Indices 4 to 8 end with a space so they can prefix a card or ship
	/// name, the same way ARMOURED does. Indices 14 and 15 end with a colon and a space so a number
	/// can follow. Indices 20 and 22 hold the same label in separate slots.
	/// </summary>
	public static string[] arenaText				= {"Après avoir fait votre déplacement, la flotte ennemi sera en mesure de contre-attaquer.",
													   "Maintenant l'ennemi peut placer ses propres cartes durant son tour.",
													   "Votre tour finira lorsque vous tomberez à court d'énergie pour placer des cartes ou attaquer.",
													   "Annuler l'attaque",
													   "Blindé ",
													   "Utilisé ",
													   "Endommagé ",
													   "Ebréché ",
													   "Critique ",
													   "ENTRÉE DANS L'ESPACE-HEX",
													   "En attente de l'adversaire",
													   "Abandonner la bataille",
													   "Commande de la flotte",
													   "Préc.",
													   "Portée de tir : ",
													   "Portée : ",
													   "Suiv.",
													   "Mercenaires",
													   "Retour au Quai",
													   "En attente de confirmation",
													   "Fin de tour",
													   "Retraite tactique",
													   "Fin de tour",
													   "Sélectionner une carte ou un hex",
													   "Sélectionner un hex",
													   "Sélectionner une destination",
													   "Sélectionner des vaisseaux supplémentaires",
													   "Commencer le combat !"
													  };
	/// <summary>
	/// Sixteen entries at indices 0 to 15. Each is one token, with underscores where a space would
	/// otherwise be.
	/// </summary>
	public static string[] cNames					= {"Oculus",
													   "Gimba",
													   "Raff",
													   "Floppy",
													   "Danding",
													   "Obabebibub",
													   "Crunch",
													   "Snarl",
													   "Captain_Oink",
													   "Banban",
													   "Loocoo",
													   "Felax",
													   "Grim_Jaw",
													   "Laika",
													   "Brian",
													   "Crucius"
													  };
	/// <summary>
	/// Sixteen entries at indices 0 to 15, each starting with a French article. Indices 1 and 14
	/// hold the same text, so looking up the index from the text is ambiguous.
	/// </summary>
	public static string[] eNames					= {"Les Gardiens Immortels",
													   "L'Alliance des Savanes",
													   "Les Larbins Canins du Suzerain",
													   "Les lapinous Pirates",
													   "La Bordure Est",
													   "Les Servants de Thoth",
													   "La Menace Triassique",
													   "La Singularité d'Aldebaran",
													   "La Fédération Porcine",
													   "La République Sapienne Kleptocratique de la Vérité et de l'Ordre pour tous",
													   "L'Anarchie Indivisible",
													   "Les Chats Suzerains",
													   "Les Seigneurs de Guerre du Nord",
													   "La Longue portée",
													   "L'Alliance des Savanes",
													   "Les Maîtres Rapaces"
													  };
	/// <summary>
	/// chooseName and passDontMatch are complete sentences, the second ending in a spaced
	/// exclamation mark.
	/// </summary>
	public static string chooseName					= "Veuillez choisir un nom pour votre compte.";
	public static string passDontMatch				= "Les mots de passe ne correspondent pas !";
	/// <summary>
	/// A lower-case copy of the phrase in OF_THE, also with a trailing space, for use after other
	/// words rather than at the start of a line.
	/// </summary>
	public static string ofThe						= "du ";
	/// <summary>
	/// Nine tip sentences. This array and the two after it repeat several sentences word for word.
	/// Each array holds its own copy, so fixing one sentence means editing every array that repeats
	/// it.
	/// </summary>
	public static string[] arenaInArena				= {"Chaque participant peut obtenir une grande récompense en crédit à la fin du défi.",
													   "Participer vous donnera une grande récompense en XP lorsque le défi se terminera.",
													   "L'alliance victorieuse obtiendra l'accès à un jeton d'amélioration puissant pour améliorer encore plus leur flotte !",
													   "Si votre flotte est lourdement endommagée, envisagez de la replacer par une toute nouvelle.",
													   "Il n'y a pas besoin de ressources pour participer à ce défi. Mais vous aurez besoin de concerver votre flotte en bon état.",
													   "Vous pouvez toujours vous enfuir de la bataille si la situation tourne au vinaigre.",
													   "Même perdre une bataille nous aidera dans l'effort de guerre.",
													   "Faites vous aider par vos amis pour réparer votre flotte lorsqu'elle est endommagée.",
													   "Continez à combattre pour votre alliance pour assurer la victoire."
													  };


	/// <summary>
	/// Seven tip sentences, several of them shared word for word with arenaInArena and
	/// arenaBeforeChallenge.
	/// </summary>
	public static string[] arenaBeforeArena			= {"Chaque participant recevra une grande récompense en crédit à la fin du défi.",
													   "Participer vous donnera une grande récompense en XP lorsque le défi se terminera.",
													   "L'alliance victorieuse obtiendra l'accès à un jeton d'amélioration puissant pour améliorer encore plus leur flotte !",
													   "Ne déployez pas de cartes en défi que vous souhaitez garder pour votre flotte de guerre !",
													   "Il n'y a pas besoin de ressources pour participer à ce défi. Mais vous aurez besoin de concerver votre flotte en bon état.",
													   "Dites à vos amis de rejoindre votre alliance pour avoir plus de chances de gagner !",
													   "Vos cartes décidents de votre flotte. Votre allaince sélectionnera le design de vaisseau pour vous."
													  };

	/// <summary>
	/// Nine tip sentences. The first is about choosing an alliance, and several of the rest match
	/// the other tip arrays exactly.
	/// </summary>
	public static string[] arenaBeforeChallenge		= {"Lorsque le défi commence, sélectionnez l'alliance voulue et préparez-vosu à la gloire !",
													   "Chaque participant recevra une grande récompense en crédit à la fin du défi.",
													   "Participer vous donnera une grande récompense en XP lorsque le défi se terminera.",
													   "L'alliance victorieuse obtiendra l'accès à un jeton d'amélioration puissant pour améliorer encore plus leur flotte !",
													   "Combattez en défi en envoyant vos cartes à l'effort de guerre.",
													   "La flotte sélectionnée combattra les autres participants qui ont rejoint la bataille.",
													   "Il n'y a pas besoin de ressources pour participer à ce défi. Mais vous aurez besoin de concerver votre flotte en bon état.",
													   "Revenez quand le défi commencera !",
													   "Seules vos cartes comptent dans le défi, tout le monde utilise les mêmes designs de vaisseau."
													  };

	/// <summary>
	/// Three entries. With no empty slot at index 0, a valid index runs only from 0 to 2.
	/// </summary>
	public static string[] allianceNames			= {"Les Charognards de la Savane",
													   "L'Empire de la Brume du Milieu",
													   "Les Maîtres Crottés"
													  };
	/// <summary>
	/// Thirty-eight fragments and labels. Index 19 followed by "5" and then index 20 gives "Le défi
	/// finit dans 5 heures !". Index 33 followed by "75" and then index 34 gives "Flotte à 75% de
	/// puissance". Indices 9, 12, 15 and 28 end with a line break and a digit that are part of the
	/// literal.
	/// </summary>
	public static string[] allianceText				= {"Bienvenue à la guerre ",
													   "Bienvenue au défi d'alliance !",
													   "\nNous sommes actuellement en train de gagner le combat !",
													   "\nNous devons combattre plus férocement pour obtenir le contrôle !",
													   "Vous avez gagné une récompense pour vos efforts dans le dernier défi !",
													   "Vous avez gagné une super récompense vu que votre alliance a été victorieuse lors du dernier défi !",
													   " Crédits",
													   " XP",
													   "Uniquement disponible pour les vainqueurs.",
													   "Obtenez des crédits et de l'XP\n1",
													   "toutes les récompenses",
													   "Obtenez un jeton d'amélioration",
													   "Obtenez des Crédits, de l'XP et un jeton d'amélioration\n1",
													   "Chargement des données...",
													   "Entrez dans la prochaine bataille d'alliance !",
													   "Rejoindre cette alliance !\n2",
													   "En train de rejoindre l'alliance",
													   "Aucun alliance n'a encore l'avantage.",
													   " est actuellement à la première place !",
													   "Le défi finit dans ",
													   " heures !",
													   "Le défi finit dans moins de deux heures !",
													   "Un nouveau défi va ouvrir ses inscriptions dans ",
													   "Le prochain événement de défi d'alliance commence dans ",
													   "Le prochain événement de défi d'alliance commence dans moins de deux heures !",
													   "Le prochain événement de défi d'alliance ouvre dans ",
													   "Le prochain événement de défi d'alliance ouvre dans moins de deux heures !",
													   "Ajouter une carte",
													   "Réparer la flotte\n1",
													   "Demander de l'aide.",
													   "Se connecter pour demander de l'aide.",
													   "Dépêcher une nouvelle flotte",
													   "Confirmer cette flotte !",
													   "Flotte à ",
													   "% de puissance",
													   "Flotte à pleine puissance",
													   "Sélectionner",
													   "Réparation de la flotte"
													   };
	/// <summary>
	/// Twelve entries. Indices 7 to 10 end with a line break, so whatever follows one of them
	/// starts on a new line. Index 5 contains the number 20 as literal text, and it does not track
	/// any amount set elsewhere.
	/// </summary>
	public static string[] newShopText				= {"Doubler les crédits gagnés en mission !",
													   "Gagner de l'expérience supplémentaire chaque jour !",
													   "Divise de moitié le temps d'attente des upgrades !",
													   "Protége vos crédits et votre base des raids furtifs.",
													   "Plus besoin d'attendre la réapprovisionnement des ressources ! Ainsi que le double de crédits, le gain d'XP quotidien et le temps d'upgrade réduit de moitié !",
													   "Toute achat passé ici vous donnera un bonus de 20 Matière Noire et supprimera les pub pour la durée !",
													   "Inactif",
													   "Ajouter un mois\n",
													   "Ajouter une semaine\n",
													   "Ajouter un jour\n",
													   "Ajouter 8 heures\n",
													   "Déblocage permanent"
													   };
}
