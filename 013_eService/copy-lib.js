// Copies the built files of the libraries the pages load from node_modules to wwwroot/lib, where
// the layout links them (~/lib/<library>/...). npm ci and npm install run it (postinstall).
const fs = require('fs');
const path = require('path');

const files = {
    'jquery': { 'dist': '' },
    'bootstrap': { 'dist': '' },
    'font-awesome': { 'css': 'css', 'fonts': 'fonts' },
    'moment': { 'min/moment.min.js': 'moment.min.js' },
    'daterangepicker': { 'daterangepicker.js': 'daterangepicker.js', 'daterangepicker.css': 'daterangepicker.css' },
    'jquery-ui': { '../jquery-ui-dist/jquery-ui.min.js': 'jquery-ui.min.js', '../jquery-ui-dist/jquery-ui.min.css': 'jquery-ui.min.css', '../jquery-ui-dist/images': 'images' },
    'jquery.scrollbar': { 'jquery.scrollbar.min.js': 'jquery.scrollbar.min.js', 'jquery.scrollbar.css': 'jquery.scrollbar.css' }
};

for (const [library, paths] of Object.entries(files)) {
    for (const [from, to] of Object.entries(paths)) {
        fs.cpSync(path.join(__dirname, 'node_modules', library, from), path.join(__dirname, 'wwwroot', 'lib', library, to), { recursive: true });
    }
}
