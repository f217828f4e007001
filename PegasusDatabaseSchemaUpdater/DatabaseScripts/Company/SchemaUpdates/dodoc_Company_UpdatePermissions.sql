-- Permissions of table [dodoc]: the roles get no grants beyond their membership.
SELECT ''
