/*
 * Defines two serializable enums whose members carry explicit integer values, so each name keeps
 * its number regardless of declaration order.
 */
using UnityEngine;
using System;

[Serializable]
public enum TipoDeFalaQualario {
  PASSAR_PERTO_OBSTACULO = 0,
  MORRER = 1,
  MORRENDO = 2,
  RIMAR = 3,
  RIMAR_CAMELO = 4,
  PULAR = 5,
  PEGANDO_MOEDAS = 6,
  BATER = 7,
  REVIVER = 8,
  RIMAR_TAPETE = 9,
  RIMAR_LATIFAS = 10,
  RIMAR_ESMERALDAS = 11,
  RIMAR_KIBE_TUNADO = 12,
  RIMAR_CAMELO_BLINDADO = 13,
  RIMAR_SKATE_VOADOR = 14,
  RIMAR_NAVE_MAMILOS = 15,
  RIMAR_CHEGANDO_DESERTO = 16,
  RESPONDER_HATER = 17,
  RIMAR_CHEGANDO_CAVERNA = 18,
  RIMAR_TEMPESTADE_DE_AREIA = 19,
  RIMAR_CHEGANDO_RUINAS = 20,
  RIMAR_DRAGAO = 21,
  ZOAR_TROLL = 22
}

[Serializable]
public enum TipoSomTroll {
  ACERTOU = 0,
  ERROU = 1,
  RINDO = 2,
  RESMUNGO = 3,
  CAIU = 4
}
