/*
 * Holds the game's interface strings for Portuguese and English in one array indexed by
 * TextosEnum, kept in a single persistent instance. GetInstance creates that instance on demand by
 * instantiating a prefab loaded from Resources. Its Awake fills the array for the language stored
 * in Opcoes, falling back to English, and then records itself in the static field. TrocarIdioma
 * refills an existing instance for a new language, and callers read entries through GetTexto or
 * GetTextoReplace, which fills "#" placeholders. Two Twitter helpers build share messages, reading
 * the language from Opcoes on every call rather than from the array.
 */
using UnityEngine;

[System.Serializable]
public class Textos : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Sized in Awake and overwritten in place by ConsomeTextos, so a slot keeps its previous value
    /// until a language block assigns it again; before the first fill every slot is null.
    /// </summary>
    private string[] arrayDeTextos;

    [System.NonSerialized]
    private static Textos textos;

    /// <summary>
    /// Returns the cached instance or creates one. When the prefab is active, Awake runs during
    /// Instantiate and already stores the component in textos and fills the array, so the
    /// assignment after it stores that same component again.
    /// </summary>
    public static Textos GetInstance ()
    {
        // Unity's implicit bool on Object is false both for null and for an object that has been
        // destroyed.
        if (textos)
            return textos;
        // The prefab is placed at the origin with no rotation; the position has no effect on the
        // strings.
        GameObject objetoTextos = (GameObject)Instantiate((Resources.Load("Misc/Textos")as GameObject), Vector3.zero, Quaternion.identity);
        textos = objetoTextos.GetComponent(typeof(Textos)) as Textos;
        return textos;
    }

    /// <summary>
    /// Does not write i to Opcoes, so any later Awake still takes its language from whatever Opcoes
    /// holds.
    /// </summary>
    public static void TrocarIdioma(Idioma i)
    {
        // With a live instance the array is overwritten in place; labels already drawn keep their
        // old text until they call GetTexto again.
        if (textos)
            textos.ConsomeTextos(i);
        else
        {
            // No instance yet: the new one's Awake picks the language from Opcoes, so i itself is
            // not applied on this path.
            GameObject objetoTextos = (GameObject)Instantiate((Resources.Load("Misc/Textos")as GameObject), Vector3.zero, Quaternion.identity);
            textos = objetoTextos.GetComponent(typeof(Textos)) as Textos;
        }
    }

    /// <summary>
    /// Runs once for each instance, before any lookup; the array must exist before ConsomeTextos
    /// writes into it, so allocation comes first.
    /// </summary>
    public virtual void Awake ()
    {
        // The size must match the number of entries in ConsomeTextos and the range of TextosEnum
        // (0 to 120). A new text needs a TextosEnum value and an entry in both language blocks.
        arrayDeTextos = new string[(int)TextosEnum.CONTAGEM];
        // Opcoes must be usable this early, because the language is read here during
        // instantiation.
        Idioma i = Opcoes.GetOpcoes().GetIdioma();
        // An undefined language would match neither block in ConsomeTextos and leave every slot
        // null, so English is used instead.
        if(i == Idioma.INDEFINIDO)
        {
            i = Idioma.ENGLISH;
        }
        ConsomeTextos(i);
        // Set only after the array is filled, so a caller holding this reference never sees an
        // empty table; a second instance would replace the reference here without the first being
        // destroyed.
        textos = this;
        // Keeps the object, and with it the filled array and the static reference, alive across
        // scene loads.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// The two blocks are independent ifs; any other Idioma value, INDEFINIDO included, leaves the
    /// array untouched. The same index in both blocks must be the same message, because callers
    /// index by TextosEnum without knowing the language.
    /// </summary>
    public virtual void ConsomeTextos (Idioma idioma)
    {
        if (idioma == Idioma.PORTUGUESE)
        {
            arrayDeTextos[0] = "Carregando";
            arrayDeTextos[1] = "Configurações";
            arrayDeTextos[2] = "Desligado";
            arrayDeTextos[3] = "Ligado";
            arrayDeTextos[4] = "Vibrar";
            arrayDeTextos[5] = "Áudio";
            arrayDeTextos[6] = "Dicas";
            arrayDeTextos[7] = "Modo econômico";
            arrayDeTextos[8] = "Idioma";
            arrayDeTextos[9] = "Em breve";
            arrayDeTextos[10] = "Status";
            arrayDeTextos[11] = "Montaria";
            arrayDeTextos[12] = "Conquistas";
            arrayDeTextos[13] = "Mais jogos";
            arrayDeTextos[14] = "Moedas";
            arrayDeTextos[15] = "Esmeraldas";
            arrayDeTextos[16] = "Distância";
            arrayDeTextos[17] = "Pontuação";
            arrayDeTextos[18] = "Histórico";
            arrayDeTextos[19] = "Recordes";
            arrayDeTextos[20] = "Sim";
            arrayDeTextos[21] = "Não";
            arrayDeTextos[22] = "Tem certeza que desejas sair?";
            arrayDeTextos[23] = "Saindo";
            arrayDeTextos[24] = "Toque no Qualario para jogar";
            arrayDeTextos[25] = "Voltar";
            arrayDeTextos[26] = "Sair";
            arrayDeTextos[27] = "Abrir loja";
            arrayDeTextos[28] = "Abrir menu";
            arrayDeTextos[29] = "Fechar menu";
            arrayDeTextos[30] = "Selecionar";
            arrayDeTextos[31] = "Pressione";
            arrayDeTextos[32] = "para jogar";
            arrayDeTextos[33] = "Cancelar";
            arrayDeTextos[34] = "Desconhecido";
            arrayDeTextos[35] = "Esta é uma conquista oculta";
            arrayDeTextos[36] = "Créditos";
            arrayDeTextos[37] = "Artista conceitual";
            arrayDeTextos[38] = "Artista de som";
            // The embedded newlines put each credited role on its own line when shown in a
            // multi-line label.
            arrayDeTextos[39] = "Artista 3D\nArtista 2D\nProgramador\ne mais...";
            arrayDeTextos[40] = "Todos os direitos reservados.";
            arrayDeTextos[41] = "Para salvar o Qualario";
            arrayDeTextos[42] = "Reviver";
            arrayDeTextos[43] = "Adquirir esmeraldas";
            arrayDeTextos[44] = "Jogo em pausa";
            arrayDeTextos[45] = "Retomar";
            arrayDeTextos[46] = "Desistir";
            arrayDeTextos[47] = "Pausar";
            arrayDeTextos[48] = "Áudio on/off";
            arrayDeTextos[49] = "Fim de Jogo";
            arrayDeTextos[50] = "Novo recorde";
            arrayDeTextos[51] = "Conquistas Alcançadas";
            arrayDeTextos[52] = "Recompensa";
            arrayDeTextos[53] = "Camelo Blindado";
            arrayDeTextos[54] = "Nível";
            arrayDeTextos[55] = "Seu Camelo Blindado alcançou o nível máximo";
            arrayDeTextos[56] = "Confirmar";
            arrayDeTextos[57] = "Montado";
            arrayDeTextos[58] = "Montar";
            arrayDeTextos[59] = "Comprar";
            arrayDeTextos[60] = "Customizar";
            arrayDeTextos[61] = "Pular nível";
            arrayDeTextos[62] = "Pular para o nível";
            arrayDeTextos[63] = "Pular";
            arrayDeTextos[64] = "Equipado";
            arrayDeTextos[65] = "Equipar";
            arrayDeTextos[66] = "Experiência";
            arrayDeTextos[67] = "Pule de nível com";
            arrayDeTextos[68] = "Indisponível";
            arrayDeTextos[69] = "Buscando dados";
            arrayDeTextos[70] = "Indisponível no momento";
            arrayDeTextos[71] = "Entregando a compra";
            arrayDeTextos[72] = "Conectando";
            arrayDeTextos[73] = "Trabalhando";
            arrayDeTextos[74] = "para comprar esmeraldas";
            arrayDeTextos[75] = "para fechar";
            arrayDeTextos[76] = "Ir ao menu";
            arrayDeTextos[77] = "Jogar de novo";
            arrayDeTextos[78] = "Avançar";
            // The newline splits the question from the warning about losing match progress.
            arrayDeTextos[79] = "Tem certeza que quer desistir?\nTodo o progresso da partida será perdido.";
            arrayDeTextos[80] = "Loja";
            arrayDeTextos[81] = "Avaliar";
            arrayDeTextos[82] = "Remover anúncios";
            arrayDeTextos[83] = "Visual";
            arrayDeTextos[84] = "Vestir";
            arrayDeTextos[85] = "Vestindo";
            arrayDeTextos[86] = "Buscando comprados";
            arrayDeTextos[87] = "Resgatar Compras";
            arrayDeTextos[88] = "Nenhuma compra encontrada";
            arrayDeTextos[89] = "Compras resgatadas";
            arrayDeTextos[90] = "Grátis";
            arrayDeTextos[91] = "Tweetar";
            arrayDeTextos[92] = "Conectar";
            arrayDeTextos[93] = "Desconectar";
            arrayDeTextos[94] = "Conecte-se com o Google+";
            arrayDeTextos[95] = "Desbloqueie conquistas";
            arrayDeTextos[96] = "Salve seu progresso on-line";
            arrayDeTextos[97] = "e carregue em outro aparelho";
            arrayDeTextos[98] = "Entre nos rankings";
            arrayDeTextos[99] = "Você pode se conectar a qualquer momento pelo menu opções";
            arrayDeTextos[100] = "Carregando dados de jogo";
            arrayDeTextos[101] = "Produto já adquirido.\nClique em resgatar compras.";
            arrayDeTextos[102] = "Desbloquear recurso";
            // The "#" is replaced by GetTextoReplace; passing 500 yields "Ganhe de bonus 500
            // moedas de jogo para montar seu novo visual."
            arrayDeTextos[103] = "Ganhe de bonus # moedas de jogo para montar seu novo visual.";
            arrayDeTextos[104] = "Desbloquear personalização de visual";
            arrayDeTextos[105] = "Permite que o jogador personalize a aparência do Qualario";
            // The "#" sits on its own line between two newlines, so the replacement value appears
            // centred between the question's two halves.
            arrayDeTextos[106] = "Você pode pegar um item grátis. Tem certeza que deseja pegar\n#\nde graça?";
            arrayDeTextos[107] = "Anúncios";
            arrayDeTextos[108] = "Clique no Qualario para jogar";
            arrayDeTextos[109] = "Requer nível";
            arrayDeTextos[110] = "Dados baixados com sucesso!";
            arrayDeTextos[111] = "A conexão com o iCloud falhou.";
            arrayDeTextos[112] = "Não foram encontrados dados do jogo no seu iCloud";
            arrayDeTextos[113] = "Baixar dados";
            arrayDeTextos[114] = "Falhou ao conectar com o Google+";
            arrayDeTextos[115] = "Pegar Presente";
            arrayDeTextos[116] = "Adquirir moedas";
            arrayDeTextos[117] = "Quer assistir a um pequeno vídeo comercial por completo para continuar correndo daqui?";
            arrayDeTextos[118] = "Acesso Premium";
            arrayDeTextos[119] = "Menu de visuais: o jogador poderá adquirir roupas e acessórios para o personagem";
            arrayDeTextos[120] = "Menu de transportes: o jogador poderá adquirir transportes para iniciar a partida";
        }
        if(idioma == Idioma.ENGLISH)
        {
            arrayDeTextos[0] = "Loading";
            arrayDeTextos[1] = "Settings";
            arrayDeTextos[2] = "Off";
            arrayDeTextos[3] = "On";
            arrayDeTextos[4] = "Vibrate";
            arrayDeTextos[5] = "Audio";
            arrayDeTextos[6] = "Tips";
            arrayDeTextos[7] = "Economic Mode";
            arrayDeTextos[8] = "Language";
            arrayDeTextos[9] = "Coming soon";
            arrayDeTextos[10] = "Status";
            arrayDeTextos[11] = "Ride";
            arrayDeTextos[12] = "Achievements";
            arrayDeTextos[13] = "More games";
            arrayDeTextos[14] = "Coins";
            arrayDeTextos[15] = "Emeralds";
            arrayDeTextos[16] = "Distance";
            arrayDeTextos[17] = "Score";
            arrayDeTextos[18] = "History";
            arrayDeTextos[19] = "Bests";
            arrayDeTextos[20] = "Yes";
            arrayDeTextos[21] = "No";
            arrayDeTextos[22] = "Are you sure you want to quit?";
            arrayDeTextos[23] = "Quitting";
            arrayDeTextos[24] = "Touch Qualario to play";
            arrayDeTextos[25] = "Back";
            arrayDeTextos[26] = "Quit";
            arrayDeTextos[27] = "Open shop";
            arrayDeTextos[28] = "Open menu";
            arrayDeTextos[29] = "Close menu";
            arrayDeTextos[30] = "Select";
            arrayDeTextos[31] = "Press";
            arrayDeTextos[32] = "to play";
            arrayDeTextos[33] = "Cancel";
            arrayDeTextos[34] = "Unknown";
            arrayDeTextos[35] = "This is a hidden achievement";
            arrayDeTextos[36] = "Credits";
            arrayDeTextos[37] = "Concept Artist";
            arrayDeTextos[38] = "Sound artist";
            arrayDeTextos[39] = "3D Artist\n2D Artist\nProgrammer\nand more...";
            arrayDeTextos[40] = "All rights reserved.";
            arrayDeTextos[41] = "To save Qualario";
            arrayDeTextos[42] = "Revive";
            arrayDeTextos[43] = "Get emeralds";
            arrayDeTextos[44] = "Game paused";
            arrayDeTextos[45] = "Resume";
            arrayDeTextos[46] = "Give up";
            arrayDeTextos[47] = "Pause";
            arrayDeTextos[48] = "Audio on/off";
            arrayDeTextos[49] = "Game Over";
            arrayDeTextos[50] = "New record";
            arrayDeTextos[51] = "Accomplishments";
            arrayDeTextos[52] = "Reward";
            arrayDeTextos[53] = "Armoured Camel";
            arrayDeTextos[54] = "Level";
            arrayDeTextos[55] = "Your Armored Camel reached the maximum level";
            arrayDeTextos[56] = "Confirm";
            arrayDeTextos[57] = "Mounted";
            arrayDeTextos[58] = "Mount";
            arrayDeTextos[59] = "Buy";
            arrayDeTextos[60] = "Customize";
            arrayDeTextos[61] = "Jump level";
            arrayDeTextos[62] = "Jump to level";
            arrayDeTextos[63] = "Jump";
            arrayDeTextos[64] = "Equipped";
            arrayDeTextos[65] = "Equip";
            arrayDeTextos[66] = "Experience";
            arrayDeTextos[67] = "Jump level with";
            arrayDeTextos[68] = "Unavailable";
            arrayDeTextos[69] = "Searching data";
            arrayDeTextos[70] = "Unavailable at the moment";
            arrayDeTextos[71] = "Delivering purchase";
            arrayDeTextos[72] = "Conecting";
            arrayDeTextos[73] = "Working";
            arrayDeTextos[74] = "to buy emeralds";
            arrayDeTextos[75] = "to close";
            arrayDeTextos[76] = "Go to menu";
            arrayDeTextos[77] = "Play again";
            arrayDeTextos[78] = "Advance";
            arrayDeTextos[79] = "Are you sure you want to give up?\nAll your progress in the match will be lost.";
            arrayDeTextos[80] = "Shop";
            arrayDeTextos[81] = "Rate";
            arrayDeTextos[82] = "Remove Ads";
            arrayDeTextos[83] = "Visual";
            arrayDeTextos[84] = "Wear";
            arrayDeTextos[85] = "Wearing";
            arrayDeTextos[86] = "Retrieving purchases";
            arrayDeTextos[87] = "Retrieve Purchases";
            arrayDeTextos[88] = "No purchases found";
            arrayDeTextos[89] = "Purchases retrieved";
            arrayDeTextos[90] = "Free";
            arrayDeTextos[91] = "Tweet";
            arrayDeTextos[92] = "Sign in";
            arrayDeTextos[93] = "Sign out";
            arrayDeTextos[94] = "Sign in with Google+";
            arrayDeTextos[95] = "Unlock achievements";
            arrayDeTextos[96] = "Save your progress on-line";
            arrayDeTextos[97] = "and reload on another device";
            arrayDeTextos[98] = "Join the rankings";
            arrayDeTextos[99] = "You may connect later through the options menu";
            arrayDeTextos[100] = "Loading game data";
            arrayDeTextos[101] = "Item already purchased.\nClick on retrieve purchases.";
            arrayDeTextos[102] = "Unlock feature";
            // Same placeholder as the Portuguese entry; with 500 this reads "Earn a bonus of 500
            // game coins to make your new visual."
            arrayDeTextos[103] = "Earn a bonus of # game coins to make your new visual.";
            arrayDeTextos[104] = "Unlock character customization";
            arrayDeTextos[105] = "Allows players to customize the character's visuals.";
            // Every "#" in the entry is replaced, so the value passed to GetTextoReplace lands on
            // the middle line between the two newlines.
            arrayDeTextos[106] = "You can take one free item. Are you sure you want\n#\nfor free?";
            arrayDeTextos[107] = "Advertisement";
            arrayDeTextos[108] = "Click on Qualario to play";
            arrayDeTextos[109] = "Needs level";
            arrayDeTextos[110] = "Data successfully downloaded!";
            arrayDeTextos[111] = "Failed to connect to iCloud.";
            arrayDeTextos[112] = "No game data found in your iCloud.";
            arrayDeTextos[113] = "Get data";
            arrayDeTextos[114] = "Failed to connect to Google+";
            arrayDeTextos[115] = "Get the gift";
            arrayDeTextos[116] = "Get coins";
            arrayDeTextos[117] = "Do you want to watch a short video ad to continue running from here?";
            arrayDeTextos[118] = "Premium Access";
            arrayDeTextos[119] = "Unlocks Visual Menu: player may acquire clothes and accessories for the character";
            arrayDeTextos[120] = "Unlocks Ride Menu: player may acquire new transports to start the game";
        }
    }

    /// <summary>
    /// Plain index into the array: a TextosEnum value outside 0 to 120, including CONTAGEM itself,
    /// throws IndexOutOfRangeException, and a slot no language block filled returns null.
    /// </summary>
    public virtual string GetTexto (TextosEnum texto)
    {
        return arrayDeTextos[(int)texto];
    }

    /// <summary>
    /// Concatenating with string.Empty turns the number into its text, so 250 becomes "250" before
    /// the string overload does the substitution.
    /// </summary>
    public virtual string GetTextoReplace (TextosEnum texto, int vl)
    {
        return GetTextoReplace(texto, vl + string.Empty);
    }

    /// <summary>
    /// Replaces every "#" in the entry, not just the first. The "n/a" fallback only appears when
    /// the stored entry is empty, or when it was just "#" and vl is empty.
    /// </summary>
    public virtual string GetTextoReplace (TextosEnum texto, string vl)
    {
        string resultado = arrayDeTextos[((int)texto)];
        resultado = resultado.Replace("#",vl);
        return resultado != string.Empty ? resultado : "n/a";
    }

    public virtual string GetTextoTwitter (int distancia, int latifas, int pontos)
    {
        // Language comes from Opcoes, not from the array, so a language other than Portuguese or
        // English leaves texto null and null is returned.
        Idioma i = Opcoes.GetOpcoes().GetIdioma();
        string texto = null;
        if(latifas > 1)
        {
            if(i == Idioma.PORTUGUESE)
            {
                texto = "Acabei de correr "+distancia+" m, salvar "+latifas+" latifas e fazer "+pontos+" pontos neste jogo muito massa";
            }
            else if(i == Idioma.ENGLISH)
            {
                texto = "I've just run "+distancia+" m, saved "+latifas+" girls and scored "+pontos+" points in this crazy game";
            }
        }
        else if(latifas == 1)
        {
            if(i == Idioma.PORTUGUESE)
            {
                texto = "Acabei de correr "+distancia+" m, salvar uma latifa e fazer "+pontos+" pontos neste jogo muito massa";
            }
            else if(i == Idioma.ENGLISH)
            {
                texto = "I've just run "+distancia+" m, saved a girl and scored "+pontos+" points in this crazy game";
            }
        }
        else
        {
            if(i == Idioma.PORTUGUESE)
            {
                texto = "Acabei de correr "+distancia+" m e fazer "+pontos+" pontos neste jogo muito massa";
            }
            else if(i == Idioma.ENGLISH)
            {
                texto = "I've just run "+distancia+" m and scored "+pontos+" points in this crazy game";
            }
        }
        return texto;
    }

    /// <summary>
    /// Builds an already-escaped share text followed by a hashtags query parameter, for appending
    /// to a share URL.
    /// </summary>
    public virtual string GetTextoTwitterAcessorios (string nomeTweeter, TipoDeParteQualario tipo)
    {
        Idioma i = Opcoes.GetOpcoes().GetIdioma();
        string texto = string.Empty;
        string hashtags = "&hashtags=QualarioGame";
        string item = null;
        switch(i)
        {
            case Idioma.PORTUGUESE:
                texto = "Acabei de conseguir um item incrível no";
                // A COBERTURA part is named as a cap and a ROUPA part as clothing; every other
                // part type falls back to a generic item noun.
                if (tipo == TipoDeParteQualario.COBERTURA)
                    item = "um boné";
                else if(tipo == TipoDeParteQualario.ROUPA)
                    item = "uma roupa";
                else
                    item = "um item";
                // nomeTweeter follows "@" so it appears as a handle; the message ends with "no" or
                // "on", leaving the name of the place to follow elsewhere.
                texto = "Eu acabei de conseguir " + item + " incrível do @" + nomeTweeter + " no";
            break;
            case Idioma.ENGLISH:
                texto = "I've just got an awesome item on";
                if (tipo == TipoDeParteQualario.COBERTURA)
                    item = "cap";
                else if(tipo == TipoDeParteQualario.ROUPA)
                    item = "T-shirt";
                else
                    item = "item";
                texto = "I've just got an awesome " + item + " from @" + nomeTweeter + " on";
            break;
        }
        // Escaping runs before the hashtags are appended, so spaces and "@" in the message are
        // percent-encoded while the "&" and "=" of the parameter stay literal query separators.
        texto = WWW.EscapeURL(texto);
        hashtags += ",GooglePlay";
        // The result is the escaped message followed by "&hashtags=QualarioGame,GooglePlay". For
        // a language other than Portuguese or English, only that parameter part is returned.
        texto += hashtags;
        return texto;
    }
}
