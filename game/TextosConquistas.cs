/*
 * Holds the display names and descriptions of 34 achievements in Portuguese or English, and hands
 * them out lowercased by the name of an EnumTextosConquistas member. Awake allocates the two
 * parallel arrays, and OnEnable then fills them for the language chosen in Opcoes, so both must
 * run before any getter is called. Each getter parses the code into the enum, uses its numeric
 * value as the shared array index, lowercases the text and returns "n/a" for an empty entry.
 * Descriptions hold a '#' where a number goes, and GetDescricaoReplace fills that in.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class TextosConquistas : MonoBehaviour
{
    /// <summary>
    /// Achievement names indexed by the numeric value of an EnumTextosConquistas member; index i
    /// here pairs with index i in arrayDeDescricoes.
    /// </summary>
    private string[] arrayDeNomes;

    /// <summary>
    /// Descriptions parallel to arrayDeNomes, each with a '#' marking where a target number is
    /// inserted.
    /// </summary>
    private string[] arrayDeDescricoes;

    /// <summary>
    /// Only allocates storage, so every slot stays null until ConsomeTextos writes to it.
    /// </summary>
    public virtual void Awake()
    {
        // The size must match the 34 indices (0 to 33) that ConsomeTextos writes; any enum value
        // outside that range makes the getters throw IndexOutOfRangeException.
        arrayDeNomes = new string[34];

        arrayDeDescricoes = new string[34];
    }

    /// <summary>
    /// Refills the arrays each time the component is enabled, so a language changed in Opcoes is
    /// picked up the next time it is enabled.
    /// </summary>
    public virtual void OnEnable()
    {
        Idioma idioma = Opcoes.GetOpcoes().GetIdioma();

        // An INDEFINIDO idioma is treated as unset and falls back to English, so
        // ConsomeTextos always gets a language it can fill.
        if (idioma == Idioma.INDEFINIDO)
            idioma = Idioma.ENGLISH;

        // Overwrites every slot in place; after a PORTUGUESE or ENGLISH call, no slot from an
        // earlier language remains.
        ConsomeTextos(idioma);
    }

    /// <summary>
    /// Looks up a name by enum member name, for example "X" parsed to a member whose value is 4
    /// returns arrayDeNomes[4] lowercased.
    /// </summary>
    public virtual string GetNome(string cod)
    {
        // The enum's numeric value is used directly as the array index, so members must map to 0
        // through 33.
        string name = arrayDeNomes[(int)ConverteStringParaEnum(cod)];

        // ToLower runs on the stored string, so a slot that was never filled (still null) throws
        // here rather than returning "n/a".
        name = name.ToLower();

        // Only an entry that is exactly empty is replaced with "n/a"; whitespace is returned as it
        // is.
        return (name == string.Empty) ? "n/a" : name;
    }

    /// <summary>
    /// Same lookup as GetNome, but it reads the description array and leaves any '#' placeholder
    /// untouched.
    /// </summary>
    public virtual string GetDescricao(string cod)
    {
        string description = arrayDeDescricoes[(int)ConverteStringParaEnum(cod)];

        description = description.ToLower();

        return (description == string.Empty) ? "n/a" : description;
    }

    /// <summary>
    /// Like GetDescricao, but it swaps every '#' for n wrapped in a rich text color tag.
    /// </summary>
    public virtual string GetDescricaoReplace(string cod, int n)
    {
        string description = arrayDeDescricoes[(int)ConverteStringParaEnum(cod)];

        // Lowercasing happens before the insert, so the tag text added on the next line keeps its
        // own casing.
        description = description.ToLower();

        // For example, "Collect more than # coins in a match" with n = 500 becomes "collect more
        // than <color='yellow'>500</color> coins in a match"; a description with no '#' is
        // returned unchanged apart from case.
        description = description.Replace("#", "<color='yellow'>" + n + "</color>");

        // The check comes after Replace; an empty description has no '#', so it still reaches
        // "n/a".
        return (description == string.Empty) ? "n/a" : description;
    }

    /// <summary>
    /// Enum.Parse is case-sensitive here and throws ArgumentException for a name that is not a
    /// member, and ArgumentNullException for null; a numeric string such as "3" is also accepted.
    /// </summary>
    public virtual EnumTextosConquistas ConverteStringParaEnum(string txt)
    {
        return (EnumTextosConquistas)Enum.Parse(typeof(EnumTextosConquistas), txt);
    }

    /// <summary>
    /// Writes all 34 name and description pairs for PORTUGUESE or ENGLISH; any other Idioma value
    /// leaves both arrays as they were.
    /// </summary>
    public virtual void ConsomeTextos(Idioma idioma)
    {
        // Indices must stay aligned across both language blocks, since callers use one enum index
        // no matter which language is loaded.
        if (idioma == Idioma.PORTUGUESE)
        {
            arrayDeNomes[0] = "Catador";

            // Entries 0 to 2 share one description; only the number passed to GetDescricaoReplace
            // tells these tiers apart.
            arrayDeDescricoes[0] = "Coletar mais de # moedas na partida";

            arrayDeNomes[1] = "Achado não é roubado";

            arrayDeDescricoes[1] = "Coletar mais de # moedas na partida";

            arrayDeNomes[2] = "Cara de sorte";

            arrayDeDescricoes[2] = "Coletar mais de # moedas na partida";

            arrayDeNomes[3] = "Jovem colecionador";

            arrayDeDescricoes[3] = "Coletar mais de # moedas em toda carreira";

            arrayDeNomes[4] = "Garimpeiro";

            arrayDeDescricoes[4] = "Coletar mais de # moedas em toda carreira";

            arrayDeNomes[5] = "Caçador de tesouros";

            arrayDeDescricoes[5] = "Coletar mais de # moedas em toda carreira";

            arrayDeNomes[6] = "Um novo herói";

            arrayDeDescricoes[6] = "Salvar pelo menos # latifa na partida";

            arrayDeNomes[7] = "Em busca dos amores";

            arrayDeDescricoes[7] = "Salvar pelo menos # latifas na partida";

            arrayDeNomes[8] = "O apaixonado";

            arrayDeDescricoes[8] = "Salvar pelo menos # latifas na partida";

            arrayDeNomes[9] = "Fiel a todas";

            arrayDeDescricoes[9] = "Salvar todas as # latifas na partida";

            arrayDeNomes[10] = "Corridinha";

            arrayDeDescricoes[10] = "Correr mais de # metros na partida";

            arrayDeNomes[11] = "Praticando";

            arrayDeDescricoes[11] = "Correr mais de # metros na partida";

            arrayDeNomes[12] = "Atleta";

            arrayDeDescricoes[12] = "Correr mais de # metros na partida";

            arrayDeNomes[13] = "Infante";

            arrayDeDescricoes[13] = "Correr mais de # metros na partida";

            arrayDeNomes[14] = "Vá em frente jovem";

            arrayDeDescricoes[14] = "Correr mais de # metros na carreira";

            arrayDeNomes[15] = "Parece talentoso";

            arrayDeDescricoes[15] = "Correr mais de # metros na carreira";

            arrayDeNomes[16] = "Mussoumaratonista";

            arrayDeDescricoes[16] = "Correr mais de # metros na carreira";

            arrayDeNomes[17] = "Volta ao mundo";

            arrayDeDescricoes[17] = "Correr mais de # metros na carreira";

            arrayDeNomes[18] = "Muitos pontos";

            arrayDeDescricoes[18] = "Faça pelo menos # pontos em toda sua carreira";

            arrayDeNomes[19] = "Ascensão dazarábia";

            arrayDeDescricoes[19] = "Faça pelo menos # pontos em toda sua carreira";

            arrayDeNomes[20] = "Muitos zeros a vista";

            arrayDeDescricoes[20] = "Faça pelo menos # pontos em toda sua carreira";

            arrayDeNomes[21] = "Quem bate meu recorde?";

            arrayDeDescricoes[21] = "Faca pelo menos # pontos em toda sua carreira";

            arrayDeNomes[22] = "Amo pedras verdes";

            arrayDeDescricoes[22] = "Colete mais de # esmeraldas na carreira";

            arrayDeNomes[23] = "São pedras bonitas";

            arrayDeDescricoes[23] = "Colete mais de # esmeraldas na carreira";

            arrayDeNomes[24] = "Quero todas do mundo";

            arrayDeDescricoes[24] = "Colete mais de # esmeraldas na carreira";

            arrayDeNomes[25] = "Jóia Rara";

            arrayDeDescricoes[25] = "Colete pelo menos # esmeraldas na partida";

            arrayDeNomes[26] = "Estou com sorte";

            arrayDeDescricoes[26] = "Colete pelo menos # esmeraldas na partida";

            arrayDeNomes[27] = "Brilha mais que a Lua";

            arrayDeDescricoes[27] = "Colete pelo menos # esmeraldas na partida";

            arrayDeNomes[28] = "Nem ouro nem prata";

            arrayDeDescricoes[28] = "Corra pelo menos # metros sem reviver";

            arrayDeNomes[29] = "Carcacinha";

            arrayDeDescricoes[29] = "Corra pelo menos # metros sem reviver";

            arrayDeNomes[30] = "Deus da corrida";

            arrayDeDescricoes[30] = "Corra pelo menos # metros sem reviver";

            arrayDeNomes[31] = "Marido atencioso";

            arrayDeDescricoes[31] = "Salve ao menos # Latifas seguidas";

            arrayDeNomes[32] = "Hoje é um dia especial";

            arrayDeDescricoes[32] = "Salve ao menos # Latifas seguidas";

            arrayDeNomes[33] = "Você se lembrou!";

            arrayDeDescricoes[33] = "Salve ao menos # Latifas seguidas";
        }

        // This is a separate if rather than an else, but the two language checks cannot both
        // match, so only one block ever runs.
        if (idioma == Idioma.ENGLISH)
        {
            arrayDeNomes[0] = "Collector";

            arrayDeDescricoes[0] = "Collect more than # coins in a match";

            arrayDeNomes[1] = "Not stolen";

            arrayDeDescricoes[1] = "Collect more than # coins in a match";

            arrayDeNomes[2] = "Lucky guy";

            arrayDeDescricoes[2] = "Collect more than # coins in a match";

            arrayDeNomes[3] = "Young collector";

            arrayDeDescricoes[3] = "Collect more than # coins in your career";

            arrayDeNomes[4] = "Prospector";

            arrayDeDescricoes[4] = "Collect more than # coins in your career";

            arrayDeNomes[5] = "Treasure Hunter";

            arrayDeDescricoes[5] = "Collect more than # coins in your career";

            arrayDeNomes[6] = "The new hero";

            arrayDeDescricoes[6] = "Save at least # latifas in a match";

            arrayDeNomes[7] = "For the loved ones";

            arrayDeDescricoes[7] = "Save at least # latifas in a match";

            arrayDeNomes[8] = "The passionate";

            arrayDeDescricoes[8] = "Save at least # latifas in a match";

            arrayDeNomes[9] = "Faithful to all";

            arrayDeDescricoes[9] = "Save all the # latifas in a match";

            arrayDeNomes[10] = "Just a run";

            arrayDeDescricoes[10] = "Run more than # meters in a match";

            arrayDeNomes[11] = "Practicing";

            arrayDeDescricoes[11] = "Run more than # meters in a match";

            arrayDeNomes[12] = "Athlete";

            arrayDeDescricoes[12] = "Run more than # meters in a match";

            arrayDeNomes[13] = "Footman";

            arrayDeDescricoes[13] = "Run more than # meters in a match";

            arrayDeNomes[14] = "Go ahead";

            arrayDeDescricoes[14] = "Run more than # meters in your career";

            arrayDeNomes[15] = "Looks talented";

            arrayDeDescricoes[15] = "Run more than # meters in your career";

            arrayDeNomes[16] = "Mussoumarathoner";

            arrayDeDescricoes[16] = "Run more than # meters in your career";

            arrayDeNomes[17] = "Around the world";

            arrayDeDescricoes[17] = "Run more than # meters in your career";

            arrayDeNomes[18] = "Too many points";

            arrayDeDescricoes[18] = "Score at least # points in your career";

            arrayDeNomes[19] = "Dazarábia's ascension";

            arrayDeDescricoes[19] = "Score at least # points in your career";

            arrayDeNomes[20] = "A lot of zeros";

            arrayDeDescricoes[20] = "Score at least # points in your career";

            arrayDeNomes[21] = "Who beats me?";

            arrayDeDescricoes[21] = "Score at least # points in your career";

            arrayDeNomes[22] = "I love green rocks";

            arrayDeDescricoes[22] = "Collect more than # emeralds in your career";

            arrayDeNomes[23] = "Beautiful rocks";

            arrayDeDescricoes[23] = "Collect more than # emeralds in your career";

            arrayDeNomes[24] = "I want all";

            arrayDeDescricoes[24] = "Collect more than # emeralds in your career";

            arrayDeNomes[25] = "My precious";

            arrayDeDescricoes[25] = "Collect at least # emeralds in a match";

            arrayDeNomes[26] = "I\'m Feeling Lucky";

            arrayDeDescricoes[26] = "Collect at least # emeralds in a match";

            arrayDeNomes[27] = "Brighter than the moon";

            arrayDeDescricoes[27] = "Collect at least # emeralds in a match";

            arrayDeNomes[28] = "Gold or silver?";

            arrayDeDescricoes[28] = "Run at least # meters without reviving";

            arrayDeNomes[29] = "Outgrowing";

            arrayDeDescricoes[29] = "Run at least # meters without reviving";

            arrayDeNomes[30] = "Running god";

            arrayDeDescricoes[30] = "Run at least # meters without reviving";

            arrayDeNomes[31] = "The husband";

            arrayDeDescricoes[31] = "Save at least # latifas in a row";

            arrayDeNomes[32] = "Special day";

            arrayDeDescricoes[32] = "Save at least # latifas in a row";

            arrayDeNomes[33] = "You remembered!";

            // The last index written is 33, which matches the array length set in Awake.
            arrayDeDescricoes[33] = "Save at least # latifas in a row";
        }
    }
}
