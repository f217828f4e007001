-- Permissions of table [dmremlog]: the roles get no grants beyond their membership.
SELECT ''
