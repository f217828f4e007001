-- Permissions of table [jccost]: the roles get no grants beyond their membership.
SELECT ''
