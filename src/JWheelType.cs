/*
 * Which wheels of a JCar the motor drives.
 */
public enum JWheelType { Front, Back, All }
