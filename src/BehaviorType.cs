// Boss3Monster names the monsters' behaviour enum Evtador.behaviorType and Boss4Monster names it
// BehaviorType, both comparing Monster.behaviorType: one enum under the two names.
global using BehaviorType = Evtador.behaviorType;
