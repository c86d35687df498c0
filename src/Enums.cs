/// <summary>
/// Shared enumerations for weapons, game states, market tabs, sound effects and music tracks. The
/// scripts here compare against GameStates to decide when movement, collisions and scrolling run.
/// </summary>
public enum TiposDisparo {ESTRELINHA, MISSIL, TORPEDO, ESTRELAO};
public enum GameStates {SPLASHSCREEN, APRESENTACAO, START, WAITGAME, MAINMENU, TUTORIAL, INGAME, GAMEOVER, RANKING, MERCADO, PAUSE, GAMEOVERCONTINUE, GAMEOVEREXIT};
public enum GameStatesAba {ARMAS, FORCA, BONUS};
public enum SonsGame {DIE_PLAYER, DIE_INIMIGOS, ATINGIDO_PLAYER, ATINGIDO_INIMIGO, MENU, GAMEOVER, VERTICAL_PLAYER, PAUSA, ARMA_1, ARMA_2, ARMA_3, ARMA_4, MUNICAOXMUNICAO, COMPRA_MERCADO};
public enum MusicasGame {MUSICA_JOGO, MUSICA_ABERTURA, MUSICA_MERCADO, MUSICA_CONFIRMACAO_SAIDA, MUSICA_JOGO_FASE_2};
