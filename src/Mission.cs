/// <summary>
/// Enumerador que enumera as missões que possui no jogo
/// </summary>
public enum Mission
{

    //apertar um check periodicamente para integrar facebook
    FACEBOOK,

    //liberar o power jato
    PRINCIPIANTE,

    //com o power up jato destruir os primeiros 50 meteoros
    PEGANDO_O_JEITO,

    //destruir 100 meteoros em uma unica partida
    DESTRUIDOR,

    //resgatar 5 astronautas
    VIAJANTE_DO_ESPACO,

    //destruir 15 meteoros com o power up jato
    CACADOR_ROBOTICO,

    //terminar a fase 10 do jogo
    DUPLA_CELESTE,

    //resgatar 5 astronautas no nivel dificil
    JOGANDO_PRA_VALER,

    //desbloquear a nave 
    CACADOR_INTERESTELAR,

    //desbloquear o pet marley
    HORA_DO_MARLEY,

    //desviar dos meteoros sem perder energia por 30 segundos
    VAGANDO_NO_ESPACO,

    //derrotar 10 inimigos
    NOVAS_DESCOBERTAS,

    //destruir 50 meteoros em uma unica partida
    LIXO_ESPACIAL,

    //resgatar 5 astronautas completamente feridos em uma partida
    UMA_BOMBA_NO_ESPACO,

    //ganhar 200 estrelas em uma partida
    FICANDO_RICO,

    //conseguir todas as personagens fixos
    JEGUE_GIRL,

    //conseguir todlas as personagens bonus
    OPERACAO_BIG_BANG,

    //usar o poder do tempo para parar os meteoros e astronautas
    PERDIDO_NO_TEMPO,

    //vencer modo survive
    GRANDE_CACADA,

    //vencer missao escolhida
    ESPECIAISTA
}
