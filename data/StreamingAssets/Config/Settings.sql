-- Read by FPSDisplay (max_frame_rate) and LORVIRA.Mobile.TouchCameraController (camera_* rows,
-- read by position in this order: mode, rotate speed, move speed, angle max, zoom speed, jerk delay).
CREATE TABLE settings (key TEXT NOT NULL, value TEXT NOT NULL);
INSERT INTO settings (key, value) VALUES
    ('max_frame_rate', '60'),
    ('camera_mode', 'Move'),
    ('camera_rotate_speed', '3'),
    ('camera_move_speed', '1'),
    ('camera_angle_max', '40'),
    ('camera_zoom_speed', '0.5'),
    ('camera_jerk_delay', '0.1');
