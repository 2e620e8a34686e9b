/*
 * Holds the player's saved progress as one lazily created shared instance: coin and emerald
 * balances, lifetime totals, best single-run values, owned vehicle and cosmetic codes, options and
 * the CameloBlindado state. GetPlayerInfo builds it on first use and fills it through Carregar
 * from the PlayerPrefs string under "pij". Salvar writes the same JSON layout back under that key
 * and can also push it to the cloud. CarregarDadosExternos merges a second save string into the
 * loaded state, keeping the larger number or the longer string for each field. At the end of a
 * run, CalcularTotais adds the run counters into the totals, and VerificarRecordes raises the
 * maxima and reports which ones were beaten. The ocupado flag is shared: both loaders set it while
 * they work, and Salvar waits for it to clear.
 */
using System;
using Boomlagoon.JSON;
using UnityEngine;

[Serializable]
public class PlayerInfo {

  /// <summary>
  /// Per-run counters. CalcularTotais adds them into the totals and VerificarRecordes compares them
  /// with the maxima, but Salvar never writes them, so they do not survive a reload.
  /// </summary>
  public int moedasColetadas;
  public int esmeraldasColetadas;
  /// <summary>
  /// Spendable balances, saved as "m" and "e". The Add and Remove methods change them by the given
  /// amount without comparing against anything.
  /// </summary>
  public int moedas;
  public int latifas;
  public int esmeraldas;
  /// <summary>
  /// Per-run score and distance. Like latifas, they feed the totals and records but are not saved.
  /// </summary>
  public int pontos;
  /// <summary>
  /// Lifetime sums, grown only by CalcularTotais, by the merge in CarregarDadosExternos or by the
  /// explicit setters.
  /// </summary>
  private int pontosTotais;
  public int distancia;
  private int distanciaTotal;
  public int distanciaSemReviver;

  private int moedasTotais;
  private int latifasTotais;
  private int esmeraldasTotais;

  /// <summary>
  /// Best single-run values. VerificarRecordes raises them only on a strictly greater run value,
  /// and the external merge keeps the larger of the local and external values.
  /// </summary>
  private int maxMoedas;
  private int maxLatifas;
  private int maxEsmeraldas;
  private int maxDistancia;
  private int maxPontos;

  private Transporte transportePadrao;
  /// <summary>
  /// Vehicle codes concatenated with no separator. The external merge compares these strings only
  /// by length.
  /// </summary>
  private string transportesAdquiridos;

  private CameloBlindado cameloBlindado;

  /// <summary>
  /// Also plain concatenated code strings. Carregar turns a null value into an empty string so that
  /// later Length checks and appends have something to work on.
  /// </summary>
  public String conquistas;
  public String dicasRecebidas;
  public bool jogoAvaliado;
  public bool removeuAds;
  public bool desbloqueouVisual;
  public bool acessoPremium;

  /// <summary>
  /// Codes of the equipped cosmetic parts. visualAdquirido is the concatenation of every owned
  /// code, and it is tested with Contains rather than split.
  /// </summary>
  private String coberturaPadrao;
  private String roupaPadrao;
  private String oculosPadrao;
  private String visualAdquirido;

  private bool pegouItemGratis;

  private Opcoes opcoes;

  /// <summary>
  /// Set by Carregar and CarregarDadosExternos for the length of their parsing; Salvar spins until
  /// it is false.
  /// </summary>
  private bool ocupado;

  [NonSerialized]
  static PlayerInfo playerInfo;

  private PlayerStatus playerStatus;

  public static PlayerInfo GetPlayerInfo()
  {
    //  Verificar se já foi carregado pro jogo o playerinfo, se não, instanciá-lo
    if(playerInfo == null){
      // When no save exists, Unity's PlayerPrefs.GetString returns an empty string. Carregar then
      // skips parsing and only applies its defaults, so a new player still gets vehicles, options,
      // cosmetics and a CameloBlindado.
      playerInfo = new PlayerInfo();

      //  Verificar se existe um save do playerinfo, se existe, carrega-o
      playerInfo.Carregar(PlayerPrefs.GetString("pij"));
    }

    return playerInfo;
  }

  public virtual void SetPlayerStatus(PlayerStatus ps)
  {
    // Must be set before CarregarDadosExternos runs, because that method calls CarregarDados on
    // this reference without checking it.
    playerStatus = ps;
  }

  public virtual PlayerStatus GetPlayerStatus()
  {
    return playerStatus;
  }

  public virtual Opcoes GetOpcoes()
  {
    return opcoes;
  }

  public virtual int GetMoedasTotais()
  {
    return moedasTotais;
  }

  public virtual int GetPontosTotais()
  {
    return pontosTotais;
  }

  public virtual void SetPontosTotais(int vl)
  {
    pontosTotais = vl;
  }

  public virtual int GetEsmeraldasTotais()
  {
    return esmeraldasTotais;
  }

  public virtual int GetDistanciaTotal()
  {
    return distanciaTotal;
  }

  public virtual void SetDistanciaTotal(int vl)
  {
    distanciaTotal = vl;
  }

  public virtual int GetLatifasTotais()
  {
    return latifasTotais;
  }

  public virtual int GetMaxMoedas()
  {
    return maxMoedas;
  }

  public virtual void SetMaxPontos(int vl)
  {
    maxPontos = vl;
  }

  public virtual int GetMaxPontos()
  {
    return maxPontos;
  }

  public virtual int GetMaxEsmeraldas()
  {
    return maxEsmeraldas;
  }

  public virtual void SetMaxDistancia(int vl)
  {
    maxDistancia = vl;
  }

  public virtual int GetMaxDistancia()
  {
    return maxDistancia;
  }

  public virtual int GetMaxLatifas()
  {
    return maxLatifas;
  }

  public virtual int GetMoedasColetadas()
  {
    return moedasColetadas;
  }

  public virtual int GetEsmeraldasColetadas()
  {
    return esmeraldasColetadas;
  }

  public virtual void AddEsmeraldas(int qtd) {
    esmeraldas += qtd;
  }

  public virtual void AddMoedas(int qtd) {
    moedas += qtd;
  }

  public virtual void RemoveMoedas(int qtd){
    moedas -= qtd;
  }

  public virtual void RemoveEsmeraldas(int qtd) {
    esmeraldas -= qtd;
  }

  public virtual void AddDicaRecebida(CodigoDicas cod) {
    // Appends the enum name with no separator. Calling it twice for the same code appends the name
    // twice.
    dicasRecebidas += cod.ToString();
  }

  public virtual string GetDicasRecebidas() {
    return dicasRecebidas;
  }

  public virtual String GetTransportesAdquiridos() {
    // Never returns null, even before Carregar has normalised the field.
    return String.IsNullOrEmpty(transportesAdquiridos) ? String.Empty : transportesAdquiridos;
  }

  public virtual void AddTransporteAdquirido(String cod) {
    transportesAdquiridos += cod;
  }

  /// <summary>
  /// A missing default vehicle falls back to Transporte.GetQualario without being stored.
  /// </summary>
  public virtual Transporte GetTransportePadrao() {
    return (transportePadrao == null) ? Transporte.GetQualario() : transportePadrao;
  }

  public virtual void SetTransportePadrao(Transporte tp) {
      transportePadrao = tp;
  }

  public virtual String GetVisualAtivo(TipoDeParteQualario tipo) {
    // Any tipo other than the three handled values leaves cod null, so callers get null back.
    String cod = null;

    if (tipo == TipoDeParteQualario.COBERTURA)
      cod = coberturaPadrao;

    if (tipo == TipoDeParteQualario.ROUPA)
      cod = roupaPadrao;

    if (tipo == TipoDeParteQualario.OCULOS)
      cod = oculosPadrao;

    return cod;
  }

  /// <summary>
  /// Only changes which code is equipped. It does not add the code to visualAdquirido; that is done
  /// separately through AddVisualAdquirido.
  /// </summary>
  public virtual void SetVisualAtivo(String cod, TipoDeParteQualario tipo) {
    if (tipo == TipoDeParteQualario.COBERTURA)
      coberturaPadrao = cod;

    if (tipo == TipoDeParteQualario.ROUPA)
      roupaPadrao = cod;

    if (tipo == TipoDeParteQualario.OCULOS)
      oculosPadrao = cod;
  }

  public virtual String GetVisualAdquirido() {
    return visualAdquirido;
  }

  public virtual void AddVisualAdquirido(String cod) {
    visualAdquirido += cod;
  }

  public virtual void PegouGratis() {
    pegouItemGratis = true;
  }

  public virtual bool JaPegouGratis() {
    return pegouItemGratis;
  }

  /// <summary>
  /// Nothing is parsed when the string is null or empty. In that case every field keeps its current
  /// value and only the defaults after the try block are applied.
  /// </summary>
  public virtual void Carregar(string playerInfoString) {

    //  Guarda os valores que não estão no Json (Atualizações do jogo)
    int versaoNumero = 0;

    //  Coletando Save do Playerpref
    if (playerInfoString != null && playerInfoString != string.Empty)
    {
      // Salvar waits in a loop while this is true, so it is set back to false however the load
      // ends.
      ocupado = true;
      try
      {
      String versao = null;
      // Stays 0 when "nv" is absent, because the library returns NaN for a missing number. Old
      // saves are then recognised only by their "v" string.
      int versaoNumeroTemp = versaoNumero;

      //  Descompacta o Json
      JSONObject savedData = JSONObject.Parse(playerInfoString);
      JSONObject playerInfoData = savedData.GetObject("pi");

      //  Verifica a versão do player info
      versao = playerInfoData.GetString("v");

      //verifica número da versão
      if(!double.IsNaN(playerInfoData.GetNumber("nv")))
        versaoNumeroTemp = (int)playerInfoData.GetNumber("nv");

      //  Caso playerinfo seja de versão antiga
      //  Migrar dados para a nova versão

      if (versao == "1.1" || versao == "1.1.1" || versao == "1.1.2" || versao == "1.1.3" || versaoNumeroTemp >= 28)
      {
        // The "pp" block is read only for the listed legacy version strings or for a numeric
        // version of 28 or more. A save with nv 43 reads all five base keys plus "ig" and "vop". A
        // save with nv 30 reads "ig" but leaves oculosPadrao empty, so the default glasses code
        // further down is applied.
        JSONObject ppObj = savedData.GetObject("pp");
        if (ppObj != null)
        {
          jogoAvaliado = ppObj.GetBoolean("av");
          coberturaPadrao = ppObj.GetString("cp");
          roupaPadrao = ppObj.GetString("rp");
          visualAdquirido = ppObj.GetString("va");
          removeuAds = ppObj.GetBoolean("ra");

          // Passes the loaded flag to Anuncios immediately, so the ads state matches the save
          // before anything else uses it.
          Anuncios.SetRemoveuAds(removeuAds);

          if (versaoNumeroTemp >= 28)
            pegouItemGratis = ppObj.GetBoolean("ig");

          if(versaoNumeroTemp >= 43)
            oculosPadrao = ppObj.GetString("vop");
        }
      }

      //  Grava variáveis da PlayerInfo
      moedas           = (int) playerInfoData.GetNumber("m");
      esmeraldas       = (int) playerInfoData.GetNumber("e");
      latifasTotais    = (int) playerInfoData.GetNumber("lt");
      esmeraldasTotais = (int) playerInfoData.GetNumber("et");
      moedasTotais     = (int) playerInfoData.GetNumber("mt");
      pontosTotais     = (int) playerInfoData.GetNumber("pt");
      distanciaTotal   = (int) playerInfoData.GetNumber("dt");

      maxMoedas        = (int) playerInfoData.GetNumber("mm");
      maxLatifas       = (int) playerInfoData.GetNumber("ml");
      maxEsmeraldas    = (int) playerInfoData.GetNumber("me");
      maxDistancia     = (int) playerInfoData.GetNumber("md");
      maxPontos        = (int) playerInfoData.GetNumber("mp");

      transportesAdquiridos = playerInfoData.GetString("ta");
      conquistas            = playerInfoData.GetString("ca");

      dicasRecebidas = playerInfoData.GetString("dr");

      //  Verificar se o transporte padrão foi salvo
      JSONObject tpObj = savedData.GetObject("tp");

      // Takes the saved default vehicle from its code. If the save has no "tp" object,
      // transportePadrao keeps its previous value and is defaulted after the try block.
      if (tpObj != null)
          transportePadrao = Transporte.GetTransportePorCodigo(tpObj.GetString("c"));

      //  Recuperar objeto de Opções se existir
      JSONObject opcoesObj = savedData.GetObject("op");
      // Saved options replace the global Opcoes through SetOpcoes. When there are none, the
      // fallback after the try block uses Opcoes.GetOpcoes instead.
      if (opcoesObj != null)
      {
        Idioma opIdioma;

        //  Workaround - Erros relacionados ao idioma em inglês
        if (opcoesObj.GetString("i") == "INGLES")
          opIdioma = Idioma.ENGLISH;
        else
          opIdioma = (Idioma)Enum.Parse(typeof(Idioma), opcoesObj.GetString("i"));

        opcoes = new Opcoes(
          opcoesObj.GetBoolean("v"),
          opcoesObj.GetBoolean("a"),
          opIdioma,
          opcoesObj.GetBoolean("d"),
          opcoesObj.GetBoolean("m"),
          opcoesObj.GetBoolean("g")
        );

        Opcoes.SetOpcoes(opcoes);
      }


      //  Verificar se o Camelo Blindado foi salvo
      JSONObject cbObj = savedData.GetObject("cb");
      if (cbObj != null) {
          // Level and experience are stored as strings, and Int32.Parse throws on text that is not
          // a number. The exception leaves the try block, so the defaults below are not applied.
          cameloBlindado = new CameloBlindado(
            cbObj.GetString("aa"),
            cbObj.GetString("ad"),
            cbObj.GetString("ea"),
            cbObj.GetString("ap"),
            cbObj.GetString("au"),
            cbObj.GetString("ep"),
            Int32.Parse(cbObj.GetString("n")),
            Int32.Parse(cbObj.GetString("e"))
          );

          CameloBlindado.SetCameloBlindado(cameloBlindado);
      }

      }
      finally
      {
      // Runs even when parsing throws, so Salvar cannot spin forever. The exception still
      // propagates past the defaults that follow.
      ocupado = false;
      }
    }

    //  Caso não tenha Transporte Padrão, usa o padrão do jogo
    if (transportePadrao == null)
      transportePadrao = GetTransportePadrao();

    //  Caso não tenha Transportes Adquiridos, cria nova variável vazia
    if (String.IsNullOrEmpty(transportesAdquiridos))
      transportesAdquiridos = String.Empty;

    //  Caso opções nule, cria de acordo com preferência do jogador
    if (opcoes == null)
    {
      opcoes = Opcoes.GetOpcoes();
      // The IdiomaHelper prefab is instantiated only when no options were loaded from the save,
      // and only if the resource exists.
      GameObject prefabIdiomaHelper = Resources.Load("Misc/IdiomaHelper") as GameObject;
      if (prefabIdiomaHelper)
        UnityEngine.Object.Instantiate(prefabIdiomaHelper, Vector3.zero, Quaternion.identity);
    }

    //  Caso não tenha Camelo Blindado, cria novo
    if (cameloBlindado == null)
      cameloBlindado = CameloBlindado.GetPadrao();

    //  Caso não exista variaveis de controle de conquistas
    if (String.IsNullOrEmpty(conquistas))
      conquistas = String.Empty;

    if (String.IsNullOrEmpty(dicasRecebidas))
      dicasRecebidas = String.Empty;

    // Both cobertura and roupa are reset whenever cobertura is empty, even if roupa already had a
    // value.
    if (String.IsNullOrEmpty(coberturaPadrao))
    {
      coberturaPadrao = "c000";
      roupaPadrao = "r000";
    }

    // On a fresh save this adds "c000r000", and the glasses step below appends "oc000", giving
    // "c000r000oc000". Because C# treats null + string as the string, a null list works here too.
    if (String.IsNullOrEmpty(visualAdquirido))
      visualAdquirido += coberturaPadrao + roupaPadrao;

    // Saves written before glasses existed get the default glasses both equipped and owned.
    if(String.IsNullOrEmpty(oculosPadrao))
    {
      oculosPadrao = "oc000";
      visualAdquirido += oculosPadrao;
    }

    //Setando Social
    GoogleGames.Setup(opcoes.GetSocial());
  }

  /// <summary>
  /// Merges a save from another source into the state already loaded by Carregar. Numbers keep the
  /// larger value, code lists keep the longer string, and camel parts keep the longer purchase list
  /// and the higher level and experience. Equipped cosmetics, the default vehicle, the equipped
  /// camel parts, removeuAds and jogoAvaliado come straight from the external data. Options under
  /// "op" are not read here. Unlike Carregar, there is no check for an empty input string.
  /// </summary>
  public virtual void CarregarDadosExternos(string dadosString)
  {
    //  Guarda os valores que não estão no Json (Atualizações do jogo)
    int versaoNumero = 0;
    ocupado = true;
    try
    {
      String versao = null;

      //  Descompacta o Json externo
      JSONObject savedData = JSONObject.Parse(dadosString);
      JSONObject playerInfoData = savedData.GetObject("pi");

      //  Verifica a versão do player info
      versao = playerInfoData.GetString("v");

      //verifica número da versão
      int versaoNumeroTemp = versaoNumero;
      if (!double.IsNaN(playerInfoData.GetNumber("nv")))
        versaoNumeroTemp = (int) playerInfoData.GetNumber("nv");

      //  Caso playerinfo seja de versão antiga
      //  Migrar dados para a nova versão

      if (versao == "1.1" || versao == "1.1.1" || versao == "1.1.2" || versao == "1.1.3" || versaoNumeroTemp >= 28)
      {
        JSONObject ppObj = savedData.GetObject("pp");
        if (ppObj != null)
        {
          jogoAvaliado = ppObj.GetBoolean("av");

          // A tie in length goes to the external list. For example, a local list of "c000r000" (8
          // characters) is replaced by an external "c000r000c005r003" (16 characters).
          string visAdquirido = ppObj.GetString("va");
          //  Caso visual comprado externo seja maior, sobrescreve
          if (visAdquirido.Length >= visualAdquirido.Length)
            visualAdquirido = visAdquirido;

          //  Caso o visual comprado local não contenha o visual padrão atual externo adiciona na lista
          if (!visualAdquirido.Contains(coberturaPadrao))
            AddVisualAdquirido(coberturaPadrao);

          coberturaPadrao = ppObj.GetString("cp");

          //  Caso o visual comprado local não contenha o visual padrão atual externo adiciona na lista
          if (!visualAdquirido.Contains(roupaPadrao))
            AddVisualAdquirido(roupaPadrao);

          roupaPadrao = ppObj.GetString("rp");
          removeuAds = ppObj.GetBoolean("ra");

          Anuncios.SetRemoveuAds(removeuAds);

          // Uses the same version thresholds as Carregar: "ig" is read from 28 up and glasses from
          // 43 up. Below 43, the local glasses stay equipped.
          if (versaoNumeroTemp >= 28)
            pegouItemGratis = ppObj.GetBoolean("ig");

          if (versaoNumeroTemp >= 43)
          {
            //  Caso o visual comprado local não contenha o visual padrão atual externo adiciona na lista
            if (!visualAdquirido.Contains(oculosPadrao))
              AddVisualAdquirido(oculosPadrao);
            oculosPadrao = ppObj.GetString("vop");
          }
        }
      }

      //  Moedas
      int moedasExterno = (int)playerInfoData.GetNumber("m");
      // Strict greater-than, so equal or lower values leave the local value unchanged. With local
      // moedas at 120 and external at 80, the result stays 120.
      if (moedasExterno > moedas)
        moedas = moedasExterno;

      //  Esmeraldas
      int esmeraldasExterno = (int)playerInfoData.GetNumber("e");
      if (esmeraldasExterno > esmeraldas)
        esmeraldas = esmeraldasExterno;

      //  Latifas Totais
      int latifasTotaisExterno = (int)playerInfoData.GetNumber("lt");
      if (latifasTotaisExterno > latifasTotais)
        latifasTotais = latifasTotaisExterno;

      //  Esmeraldas Totais
      int esmeraldasTotaisExterno = (int)playerInfoData.GetNumber("et");
      if (esmeraldasTotaisExterno > esmeraldasTotais)
        esmeraldasTotais = esmeraldasTotaisExterno;

      int moedasTotaisExterno = (int)playerInfoData.GetNumber("mt");
      if (moedasTotaisExterno > moedasTotais)
        moedasTotais = moedasTotaisExterno;

      int pontosTotaisExterno= (int)playerInfoData.GetNumber("pt");
      if (pontosTotaisExterno > pontosTotais)
        pontosTotais = pontosTotaisExterno;

      int distanciaTotalExterno = (int)playerInfoData.GetNumber("dt");
      if (distanciaTotalExterno > distanciaTotal)
        distanciaTotal = distanciaTotalExterno;

      int maxMoedasExterno = (int)playerInfoData.GetNumber("mm");
      if (maxMoedasExterno > maxMoedas)
        maxMoedas = maxMoedasExterno;

      int maxLatifasExterno = (int)playerInfoData.GetNumber("ml");
      if (maxLatifasExterno > maxLatifas)
        maxLatifas = maxLatifasExterno;

      int maxEsmeraldasExterno = (int)playerInfoData.GetNumber("me");
      if (maxEsmeraldasExterno > maxEsmeraldas)
        maxEsmeraldas = maxEsmeraldasExterno;

      int maxDistanciaExterno = (int)playerInfoData.GetNumber("md");
      if (maxDistanciaExterno > maxDistancia)
        maxDistancia = maxDistanciaExterno;

      int maxPontosExterno = (int)playerInfoData.GetNumber("mp");
      if (maxPontosExterno > maxPontos)
        maxPontos = maxPontosExterno;

      //  Transportes adquiridos
      String transportesAdquiridosExterno = playerInfoData.GetString("ta");
      // Decided by length alone, with a longer string taken as the more complete list.
      if (transportesAdquiridosExterno.Length > transportesAdquiridos.Length )
          transportesAdquiridos = transportesAdquiridosExterno;

      //  Conquistas efetuadas
      String conquistasExterno = playerInfoData.GetString("ca");
      if (conquistasExterno.Length > conquistas.Length )
          conquistas = conquistasExterno;

      String dicasRecebidasExterno = playerInfoData.GetString("dr");
      if (dicasRecebidasExterno.Length > dicasRecebidas.Length )
          dicasRecebidas = dicasRecebidasExterno;


      //  Verificar se o transporte padrão foi salvo
      JSONObject tpObj = savedData.GetObject("tp");

      // An external default vehicle always replaces the local one when present; there is no
      // comparison.
      if (tpObj != null)
          transportePadrao = Transporte.GetTransportePorCodigo(tpObj.GetString("c"));

      //  Verificar se o Camelo Blindado foi salvo
      JSONObject cbObj = savedData.GetObject("cb");

      if (cbObj != null)
      {
          String armaduraComprada = cbObj.GetString("aa");
          String armaComprada = cbObj.GetString("ad");
          String especialComprado = cbObj.GetString("ea");
          int nivelExterno = Int32.Parse(cbObj.GetString("n"));
          int expExterno = Int32.Parse(cbObj.GetString("e"));

          // When no local camel exists, the external values are used unchanged.
          if (cameloBlindado != null)
          {
            //  Comparando Armaduras
            if (cameloBlindado.GetPartesCompradas(TipoDeParteCamelo.ARMADURA).Length > armaduraComprada.Length)
              armaduraComprada = cameloBlindado.GetPartesCompradas(TipoDeParteCamelo.ARMADURA);

            if (cameloBlindado.GetPartesCompradas(TipoDeParteCamelo.ARMA).Length > armaComprada.Length)
              armaComprada = cameloBlindado.GetPartesCompradas(TipoDeParteCamelo.ARMA);

            if (cameloBlindado.GetPartesCompradas(TipoDeParteCamelo.ESPECIAL).Length > especialComprado.Length)
              especialComprado = cameloBlindado.GetPartesCompradas(TipoDeParteCamelo.ESPECIAL);

            if (cameloBlindado.GetNivel() > nivelExterno)
              nivelExterno = cameloBlindado.GetNivel();

            if (cameloBlindado.GetExperiencia() > expExterno)
              expExterno = cameloBlindado.GetExperiencia();
          }

          // The equipped parts ("ap", "au", "ep") always come from the external save, while
          // purchases, level and experience are the merged values.
          cameloBlindado = new CameloBlindado(
            armaduraComprada,
            armaComprada,
            especialComprado,
            cbObj.GetString("ap"),
            cbObj.GetString("au"),
            cbObj.GetString("ep"),
            nivelExterno,
            expExterno
          );

          CameloBlindado.SetCameloBlindado(cameloBlindado);
      }

    }
    finally
    {
      ocupado = false;
    }

      // Reached only when the merge finished without throwing. It refreshes the player status and,
      // if a PlayerVisual instance exists, the visuals from the merged data.
      playerStatus.CarregarDados();

      PlayerVisual playerVisual = PlayerVisual.GetInstance();
      if(playerVisual)
          playerVisual.CarregarVisual();


  }

  /// <summary>
  /// Adds the run counters into the totals. It has no guard, so calling it twice for the same run
  /// counts that run twice. The leaderboards receive the running totals, not the run values.
  /// </summary>
  public virtual void CalcularTotais()
  {
    latifasTotais    += latifas;
    esmeraldasTotais += esmeraldasColetadas;
    moedasTotais     += moedasColetadas;
    pontosTotais     += pontos;

    AtualizarPlacarSocial(PlacaresSociais.PONTUACAO_TOTAL, pontosTotais);

    distanciaTotal   += distancia;

    AtualizarPlacarSocial(PlacaresSociais.DISTANCIA_TOTAL, distanciaTotal);
  }

  /// <summary>
  /// The slots are fixed: 0 is score, 1 is distance, 2 is coins, 3 is emeralds and 4 is latifas. A
  /// tie is not a record: with maxPontos 500 and pontos 500, slot 0 is Placar(500, false). Only the
  /// best distance and best score are sent to leaderboards.
  /// </summary>
  public virtual Placar[] VerificarRecordes()
  {
    //  Prepara o array de Retorno
    Placar[] retorno = new Placar[5];

    if (latifas > maxLatifas)
    {
      maxLatifas = latifas;
      retorno[4] = new Placar(latifas, true);
    }
    else
      retorno[4] = new Placar(latifas, false);

    if (moedasColetadas > maxMoedas)
    {
      maxMoedas = moedasColetadas;
      retorno[2] = new Placar(moedasColetadas, true);
    }
    else
      retorno[2] = new Placar(moedasColetadas, false);

    if (distancia > maxDistancia)
    {
      maxDistancia = distancia;
      AtualizarPlacarSocial(PlacaresSociais.MELHOR_DISTANCIA, distancia);
      retorno[1] = new Placar(distancia, true);
    }
    else
      retorno[1] = new Placar(distancia, false);

    if (pontos > maxPontos)
    {
      maxPontos = pontos;
      AtualizarPlacarSocial(PlacaresSociais.MELHOR_PONTUACAO, pontos);
      retorno[0] = new Placar(pontos, true);
    }
    else
      retorno[0] = new Placar(pontos, false);

    if (esmeraldasColetadas > maxEsmeraldas)
    {
      maxEsmeraldas = esmeraldasColetadas;
      retorno[3] = new Placar(esmeraldasColetadas, true);
    }
    else
      retorno[3] = new Placar(esmeraldasColetadas, false);

    return retorno;
  }

  /// <summary>
  /// Assumes Carregar has already run, because it reads opcoes and cameloBlindado without null
  /// checks and Carregar's defaults are what fill them. The key names must stay in step with
  /// Carregar and CarregarDadosExternos.
  /// </summary>
  public virtual void Salvar(bool forcarSave, bool forcarSaveNuvem)
  {

    while (ocupado); //   Verifica se objeto está ocupado com processamento, caso sim, poderá resultar em corrupção ao tentar salvar o playerinfo (Volta pro Loop e aguarda estar desocupado)

    String saveData = null;

    //  Monta o corpo do JSON
    String infoString = "{";
    // The "pi" section is built as text and then parsed, so that the remaining sections can be
    // added as JSONObject entries.
    infoString += "\"pi\": { ";
    infoString += "\"lt\" : " + latifasTotais + ", "
               + "\"et\" : " + esmeraldasTotais + ", "
               + "\"mt\" : " + moedasTotais + ", "
               + "\"pt\" : " + pontosTotais + ", "
               + "\"dt\" : " + distanciaTotal + ",";
    infoString += "\"mm\" : " + maxMoedas + ", "
               + "\"ml\" : " + maxLatifas + ", "
               + "\"me\" : " + maxEsmeraldas + ", "
               + "\"md\" : " + maxDistancia + ", "
               + "\"mp\" : " + maxPontos + ", ";
    infoString += "\"m\" : " + moedas + ", "
               + "\"e\" : " + esmeraldas + ", "
               + "\"ta\" : \"" + transportesAdquiridos + "\", "
               + "\"ca\" : \"" + conquistas + "\", "
               + "\"v\" : \"" + MenuPrincipal.GetVersaoDoJogo() + "\", "
               + "\"nv\" : " + MenuPrincipal.GetNumeroVersao() + ", "
               + "\"dr\" : \"" + dicasRecebidas + "\" }";
    infoString += "}";

    //  Descompacta o Objeto
    JSONObject jsonSaveData = JSONObject.Parse(infoString);

    //  Transporte
    JSONObject jsonTransporte = new JSONObject();
    // Goes through GetTransportePadrao so that a null default still writes the fallback vehicle's
    // code.
    jsonTransporte.Add("c", GetTransportePadrao().codigo);

    jsonSaveData.Add("tp", jsonTransporte);
    //  Opções
    JSONObject jsonOpcoes = new JSONObject();
    jsonOpcoes.Add("v", opcoes.GetVibrar());
    jsonOpcoes.Add("a", opcoes.GetAudio());
    jsonOpcoes.Add("i", opcoes.GetIdioma().ToString());
    jsonOpcoes.Add("d", opcoes.GetDicas());
    jsonOpcoes.Add("m", opcoes.GetModoEconomico());
    jsonOpcoes.Add("g", opcoes.GetSocial());
    jsonSaveData.Add("op", jsonOpcoes);

    //  Camelo Blindado
    JSONObject jsonCameloBlindado = new JSONObject();
    jsonCameloBlindado.Add("aa", cameloBlindado.GetPartesCompradas(TipoDeParteCamelo.ARMADURA));
    jsonCameloBlindado.Add("ad", cameloBlindado.GetPartesCompradas(TipoDeParteCamelo.ARMA));
    jsonCameloBlindado.Add("ea", cameloBlindado.GetPartesCompradas(TipoDeParteCamelo.ESPECIAL));
    jsonCameloBlindado.Add("ap", cameloBlindado.GetParteCod(TipoDeParteCamelo.ARMADURA));
    jsonCameloBlindado.Add("au", cameloBlindado.GetParteCod(TipoDeParteCamelo.ARMA));
    jsonCameloBlindado.Add("ep", cameloBlindado.GetParteCod(TipoDeParteCamelo.ESPECIAL));
    // Written as strings to match the Int32.Parse calls used when loading.
    jsonCameloBlindado.Add("n",  cameloBlindado.GetNivel().ToString());
    jsonCameloBlindado.Add("e",  cameloBlindado.GetExperiencia().ToString());
    jsonSaveData.Add("cb", jsonCameloBlindado);

    //  PlayerPrefs (Mantido para migrar versões antigas do jogo)
    JSONObject jsonPlayerPrefs = new JSONObject();
    // The "pp" block holds the cosmetic, ads and free-item flags that both loaders read under
    // their version checks.
    jsonPlayerPrefs.Add("av", jogoAvaliado);
    jsonPlayerPrefs.Add("cp", coberturaPadrao);
    jsonPlayerPrefs.Add("rp", roupaPadrao);
    jsonPlayerPrefs.Add("va", visualAdquirido);
    jsonPlayerPrefs.Add("ra", removeuAds);
    jsonPlayerPrefs.Add("ig", pegouItemGratis);

    //  Itens Visuais adicionais (Mantido para migrar versões antigas do jogo)
    jsonPlayerPrefs.Add("vop", oculosPadrao);
    jsonSaveData.Add("pp", jsonPlayerPrefs);

    //  Converte o JSON em String
    saveData = jsonSaveData.ToString();

     //Salva no Servidor local
    PlayerPrefs.SetString("pij", saveData);

    // Without this flag, the value is only set in PlayerPrefs; Unity writes it to disk later on
    // its own schedule.
    if (forcarSave)
      PlayerPrefs.Save();

    // The cloud copy is sent only when both the flag is set and the player is logged in.
    if (forcarSaveNuvem)
        if(SocialHelper.Logado())
            GoogleGames.SaveGame(saveData);
  }

  /// <summary>
  /// Resolves the leaderboard code for the given type. When the player is not logged in, the value
  /// is dropped rather than kept for later.
  /// </summary>
  public virtual void AtualizarPlacarSocial(PlacaresSociais tipo, int vl)
  {
    String placarCod = SocialHelper.GetCodigoPlacar(tipo);

    if (SocialHelper.Logado())
      GoogleGames.AtualizarLeaderboard(placarCod, vl);
  }
}
