-- Stand-in for the database of MediaPortal's Moving Pictures plug-in (movingpictures.db3):
-- the three tables with the columns that src/MainWindow.xaml.cs reads, and a few movies.
-- Make the sample database with: sqlite3 movingpictures.db3 < stubs/movingpictures.sql
CREATE TABLE movie_info (id INTEGER PRIMARY KEY, title TEXT, sortby TEXT, genres TEXT, certification TEXT,
    summary TEXT, score FLOAT, year INTEGER, coverthumbfullpath TEXT);
CREATE TABLE local_media (id INTEGER PRIMARY KEY, fullpath TEXT, videocodec TEXT, videoresolution TEXT,
    audiocodec TEXT, audiochannels TEXT, duration INTEGER);
CREATE TABLE local_media__movie_info (id INTEGER PRIMARY KEY, local_media_id INTEGER, movie_info_id INTEGER);

INSERT INTO movie_info VALUES (1, 'The Matrix', 'Matrix', '|Action|Science Fiction|', 'R',
    'A hacker learns that the world he lives in is a simulation and joins the rebels who fight its makers.', 8.7, 1999, '');
INSERT INTO movie_info VALUES (2, 'Casablanca', 'Casablanca', '|Drama|Romance|War|', 'PG',
    'In wartime Morocco a cynical club owner must choose between his old love and helping her husband flee the Nazis.', 8.5, 1942, '');
INSERT INTO movie_info VALUES (3, 'Amélie', 'Amelie', '|Comedy|Romance|', 'R',
    'A shy waitress in Montmartre secretly arranges the happiness of the people around her.', 8.3, 2001, '');

INSERT INTO local_media VALUES (1, 'D:\Movies\The Matrix.mkv', 'AVC', '1080p', 'DTS', '6', 8160000);
INSERT INTO local_media VALUES (2, 'D:\Movies\Casablanca.avi', 'XVID', '480', 'MP3', '2', 6120000);

INSERT INTO local_media__movie_info VALUES (1, 1, 1);
INSERT INTO local_media__movie_info VALUES (2, 2, 2);
