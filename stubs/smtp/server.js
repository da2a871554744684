// Stand-in for the SMTP mail server used by CompareDocs' Send Mail: accepts any mail and saves it as .eml files.
'use strict';
const fs = require('fs');
const path = require('path');
const { SMTPServer } = require('smtp-server');

const host = '127.0.0.1';
const port = Number(process.env.SMTP_PORT || 25);
const dir = path.resolve(process.env.SMTP_DIR || path.join(__dirname, 'mail'));
fs.mkdirSync(dir, { recursive: true });
let count = 0;

const server = new SMTPServer({
  secure: false,
  disabledCommands: ['STARTTLS'], // no TLS; AUTH is then allowed in plain text
  allowInsecureAuth: true,
  authOptional: true, // Mono's System.Web.Mail sends HELO and no AUTH when smtpauthenticate=1
  authMethods: ['PLAIN', 'LOGIN'],
  onAuth(auth, session, callback) {
    callback(null, { user: auth.username }); // any account name and password
  },
  onData(stream, session, callback) {
    const file = path.join(dir, `${new Date().toISOString().replace(/[:.]/g, '-')}-${++count}.eml`);
    const out = fs.createWriteStream(file);
    stream.on('error', callback);
    out.on('error', callback);
    out.on('finish', () => {
      console.log(`saved ${file}`);
      callback();
    });
    stream.pipe(out);
  },
});

server.on('error', (err) => {
  console.error('smtp stand-in error:', err.message);
  if (err.syscall === 'listen') process.exit(1); // e.g. port in use
});
server.listen(port, host, () => console.log(`smtp stand-in listening on ${host}:${port}, saving to ${dir}`));
for (const sig of ['SIGINT', 'SIGTERM']) process.on(sig, () => server.close(() => process.exit(0)));
