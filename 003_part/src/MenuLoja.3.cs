using UnityEngine;
using System.Collections;
using Boomlagoon.JSON;

[System.Serializable]
public partial class MenuLoja : SubMenuPrincipal
{
    private const string PREFIXO_APP_STORE = "com.SolsaRex.QualarioGame.";

    public override void SetTipo(int tipo)
    {
        tipoLoja = tipo;
    }

    protected override void SetEstadoLoja(MenuLoja.EstadoLoja estado)
    {
        ultimoEstado = estadoDaLoja;

        if(estado == MenuLoja.EstadoLoja.AGUARDANDO_USUARIO)
        {
            ocupada = false;
        }
        else
        {
            ocupada = true;
        }

        estadoDaLoja = estado;
    }

    protected override MenuLoja.EstadoLoja GetEstadoLoja()
    {
        return estadoDaLoja;
    }

    protected override MenuLoja.EstadoLoja GetUltimoEstadoDaLoja()
    {
        return ultimoEstado;
    }

    public static bool LojaAberta()
    {
        return lojaAberta;
    }

    public override void Awake()
    {
        base.Awake();
        SetupProdutos();
        ultimoEstado = MenuLoja.EstadoLoja.INDISPONIVEL;
    }

    public override void OnEnable()
    {
        lojaAberta = true;
        SetEstadoLoja(MenuLoja.EstadoLoja.CONECTANDO);
        ComprasPlugin.Inicializar(gameObject.name);
    }

    public override void OnDisable()
    {
        ComprasPlugin.Encerrar();
        tipoLoja = 0;
        lojaAberta = false;
    }

    /// <summary>
    /// Cria um produto consumível com o mesmo código em todas as lojas, exceto a App Store
    /// </summary>
    private static Produto NovoProduto(string codigo, TipoProduto tipo, int quantidade, string codigoLoja, string codigoAppStore)
    {
        Produto produto = new Produto();
        produto.quantidade = quantidade;
        produto.tipo = tipo;
        produto.codigo = codigo;
        produto.codigoGoogleIAB = codigoLoja;
        produto.codigoAppStore = codigoAppStore;
        produto.codigoOuya = codigoLoja;
        produto.codigoWindowsStore = codigoLoja;
        produto.codigoWindowsStoreApps = codigoLoja;
        produto.consumoImediato = true;
        return produto;
    }

    public override void SetupProdutos()
    {
        produtos = new Produto[9];

        produtos[0] = NovoProduto("p0001", TipoProduto.MOEDAS, 10000, "moedas_001", "moedas_001");
        produtos[1] = NovoProduto("p0002", TipoProduto.MOEDAS, 50000, "moedas_002", PREFIXO_APP_STORE + "moedas_002");
        produtos[2] = NovoProduto("p0009", TipoProduto.MOEDAS, 130000, "moedas_005", PREFIXO_APP_STORE + "moedas_005");
        produtos[3] = NovoProduto("p0003", TipoProduto.MOEDAS, 300000, "moedas_003", PREFIXO_APP_STORE + "moedas_003");
        produtos[4] = NovoProduto("p0005", TipoProduto.ESMERALDAS, 30, "esmeraldas_001", PREFIXO_APP_STORE + "esmeraldas_001");
        produtos[5] = NovoProduto("p0006", TipoProduto.ESMERALDAS, 150, "esmeraldas_002", PREFIXO_APP_STORE + "esmeraldas_002");
        produtos[6] = NovoProduto("p0010", TipoProduto.ESMERALDAS, 390, "esmeraldas_005", PREFIXO_APP_STORE + "esmeraldas_005");
        produtos[7] = NovoProduto("p0007", TipoProduto.ESMERALDAS, 900, "esmeraldas_003", PREFIXO_APP_STORE + "esmeraldas_003");

        Produto produto = new Produto();

        if(GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
        {
            produto.tipo = TipoProduto.DESBLOQUEAR_VISUAL;
            produto.codigo = "p0012";
            produto.quantidade = 30000;
            produto.codigoGoogleIAB = string.Empty;
            produto.codigoAppStore = string.Empty;
            produto.codigoOuya = "desbloquear_visual";
            produto.codigoWindowsStore = string.Empty;
            produto.codigoWindowsStoreApps = string.Empty;
            produto.consumoImediato = false;
        }
        else
        {
            produto.tipo = TipoProduto.ADS;
            produto.codigo = "p0011";
            produto.codigoGoogleIAB = "remover_anuncios";
            produto.codigoAppStore = PREFIXO_APP_STORE + "remover_anuncios";
            produto.codigoOuya = string.Empty;
            produto.codigoWindowsStore = "remover_anuncios";
            produto.codigoWindowsStoreApps = "remover_anuncios";
            produto.consumoImediato = false;
        }

        produtos[8] = produto;
    }

    public override void ResgatarCompras()
    {
        SetEstadoLoja(MenuLoja.EstadoLoja.BUSCANDO_COMPRADOS);
        ComprasPlugin.GetProdutosComprados();
    }

    public override void RemoverAds()
    {
        ComprarProduto(produtos[8]);
    }

    public override void DesbloquearVisual()
    {
        ComprarProduto(produtos[8]);
    }

    public override void Start()
    {
        if(!playerStatus)
        {
            playerStatus = playerInfo.GetPlayerStatus();
        }
    }

    public override void ComprarProduto(Produto produto)
    {
        SetEstadoLoja(MenuLoja.EstadoLoja.COMPRANDO);
        ComprasPlugin.Comprar(produto);
    }

    public override void EntregarCompra(string codigoProduto)
    {
        SetEstadoLoja(MenuLoja.EstadoLoja.ENTREGANDO);

        for(int i = 0; i < produtos.Length; i++)
        {
            Produto produto = produtos[i];

            if(produto.GetCodigoDeLoja() == codigoProduto)
            {
                if(produto.tipo == TipoProduto.ESMERALDAS)
                {
                    EntregarEsmeraldas(produto.quantidade);
                }

                if(produto.tipo == TipoProduto.MOEDAS)
                {
                    EntregarMoedas(produto.quantidade);
                }

                if(produto.tipo == TipoProduto.ADS)
                {
                    PlayerInfo.GetPlayerInfo().removeuAds = true;
                    PlayerInfo.GetPlayerInfo().Salvar(true);
                    Anuncios.SetRemoveuAds(true);
                    Fechar();
                }

                if(produto.tipo == TipoProduto.DESBLOQUEAR_VISUAL)
                {
                    EntregarMoedas(produto.quantidade);
                    PlayerInfo.GetPlayerInfo().desbloqueouVisual = true;
                    PlayerInfo.GetPlayerInfo().Salvar(true);
                    PlayerPrefs.SetInt("desVis", 1);
                    Fechar();
                }
            }
        }

        SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
    }

    public override void EntregarEsmeraldas(int qtd)
    {
        playerInfo.AddEsmeraldas(qtd);
        playerInfo.GetPlayerStatus().CarregarDados();
        playerInfo.Salvar(true);
    }

    public override void EntregarMoedas(int qtd)
    {
        playerInfo.AddMoedas(qtd);
        playerInfo.GetPlayerStatus().CarregarDados();
        playerInfo.Salvar(true);
    }

    public override void Fechar()
    {
        if(menuPrincipal.TemSubMenuAberto())
        {
            enabled = false;
        }
        else
        {
            base.Fechar();
        }
    }

    public override void SucessoNaCompra(string detalhesCompra)
    {
        Debug.Log("unity recebeu compra com SUCESSO");

        JSONObject compra = null;

        if(Application.platform == RuntimePlatform.Android)
        {
            if(GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
            {
                compra = JSONObject.Parse(detalhesCompra);
                EntregarCompra(compra.GetString("productId"));
                ComprasPlugin.SetCodigoUltimaCompra(compra.GetString("idCompra"));
            }
            else
            {
                compra = JSONObject.Parse(detalhesCompra);
                EntregarCompra(compra.GetString("productId"));
                ComprasPlugin.SetCodigoUltimaCompra(compra.GetString("purchaseToken"));
            }
        }
        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            compra = JSONObject.Parse(detalhesCompra);
            EntregarCompra(compra.GetString("productIdentifier"));
            ComprasPlugin.SetCodigoUltimaCompra(compra.GetString("transactionIdentifier"));
        }
        else if(Application.platform == RuntimePlatform.WP8Player)
        {
            string codigo = detalhesCompra;
            EntregarCompra(codigo);
            ComprasPlugin.SetCodigoUltimaCompra(codigo);
        }
        else
        {
            EntregarCompra(detalhesCompra);
            ComprasPlugin.SetCodigoUltimaCompra(string.Empty);
        }
    }

    public override void Consumiu(string msg)
    {
        SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
        Debug.Log("unity recebeu Consumido");
    }

    public override void NaoConsumiu(string msg)
    {
        SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
        Debug.Log("unity recebeu Nao Consumido");
    }

    public override void RecebeuDisponiveis(string msg)
    {
        JSONArray lista = null;
        JSONObject item = null;

        if(Application.platform == RuntimePlatform.Android)
        {
            lista = JSONArray.Parse(msg);

            if(GameInfo.GetTipoAndroid() == TipoAndroid.OUYA)
            {
                for(int i = 0; i < lista.Length; i++)
                {
                    item = lista[i].Obj;

                    for(int j = 0; j < produtos.Length; j++)
                    {
                        if(item.GetString("productId") == produtos[j].codigoOuya)
                        {
                            produtos[j].nome = item.GetString("name");
                            produtos[j].preco = item.GetString("price");
                            produtos[j].descricao = item.GetString("description");
                        }
                    }
                }
            }
            else
            {
                for(int i = 0; i < lista.Length; i++)
                {
                    item = lista[i].Obj;

                    for(int j = 0; j < produtos.Length; j++)
                    {
                        if(item.GetString("productId") == produtos[j].codigoGoogleIAB)
                        {
                            produtos[j].nome = item.GetString("title");
                            produtos[j].preco = item.GetString("price");
                            produtos[j].descricao = item.GetString("description");
                        }
                    }
                }
            }
        }
        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            lista = JSONArray.Parse(msg);

            for(int i = 0; i < lista.Length; i++)
            {
                item = lista[i].Obj;

                for(int j = 0; j < produtos.Length; j++)
                {
                    if(item.GetString("productIdentifier") == produtos[j].codigoAppStore)
                    {
                        produtos[j].nome = item.GetString("localizedTitle");
                        produtos[j].preco = item.GetString("price");
                        produtos[j].descricao = item.GetString("localizedDescription");
                    }
                }
            }
        }
        else if(Application.platform == RuntimePlatform.WP8Player)
        {
            lista = JSONArray.Parse(msg);

            for(int i = 0; i < lista.Length; i++)
            {
                item = lista[i].Obj;

                for(int j = 0; j < produtos.Length; j++)
                {
                    if(item.GetString("ProductId") == produtos[j].codigoWindowsStore)
                    {
                        produtos[j].nome = item.GetString("Name");
                        produtos[j].preco = item.GetString("FormattedPrice");
                        produtos[j].descricao = item.GetString("Description");
                    }
                }
            }
        }

        SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
    }

    public override void NaoRecebeuDisponiveis(string msg)
    {
        SetEstadoLoja(MenuLoja.EstadoLoja.INDISPONIVEL);
    }

    public override void ConectouAoServico(string msg)
    {
        Debug.Log("unity recebeu Conectou ao Servico");
        SetEstadoLoja(MenuLoja.EstadoLoja.BUSCANDO);
        ComprasPlugin.GetProdutosDisponiveis(produtos);
    }

    public override void NaoConectouAoServico(string msg)
    {
        SetEstadoLoja(MenuLoja.EstadoLoja.INDISPONIVEL);
    }

    public override void ErroNoPlugin(string msg)
    {
        SetEstadoLoja(GetUltimoEstadoDaLoja());
    }

    public override IEnumerator ProdutoJaAdquirido(string msg)
    {
        yield return new WaitForSeconds(0.5f);
        SetEstadoLoja(MenuLoja.EstadoLoja.PRODUTO_JA_ADQUIRIDO);
        yield return new WaitForSeconds(2f);
        SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
    }

    public override void RecebeuComprados(string msg)
    {
        if(msg.Contains(produtos[8].GetCodigoDeLoja()))
        {
            EntregarCompra(produtos[8].GetCodigoDeLoja());
        }
        else
        {
            StartCoroutine(NenhumProdutoEncontrado());
        }
    }

    public override void NaoRecebeuComprados(string msg)
    {
        StartCoroutine(NenhumProdutoEncontrado());
    }

    public override IEnumerator NenhumProdutoEncontrado()
    {
        SetEstadoLoja(MenuLoja.EstadoLoja.COMPRAS_NAO_ENCONTRADAS);
        yield return new WaitForSeconds(1f);
        SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
    }

    public override IEnumerator ComprasResgatadas()
    {
        SetEstadoLoja(MenuLoja.EstadoLoja.COMPRAS_RESGATADAS);
        yield return new WaitForSeconds(1f);
        SetEstadoLoja(MenuLoja.EstadoLoja.AGUARDANDO_USUARIO);
    }
}
