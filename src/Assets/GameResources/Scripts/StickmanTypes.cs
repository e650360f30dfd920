public enum StickmanType { Player, Friend, Miner, Chef }

public enum Hand { Left, Right }

public enum StickmanAction { None, Idle, Walking, Chopping, Attacking, Unlocking, Interacting }

public enum StickmanVoice { Alert, Celebrate, Greet, Interject, Monologue, Panic, Angry, Hurt, Death }

public enum StickmanCutsceneAction { Walk, Action, Speech, ChangeDrawing }
