-- Permissions of table [sequrmap]: the roles get no grants beyond their membership.
SELECT ''
